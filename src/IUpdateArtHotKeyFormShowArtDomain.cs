/*
 * Loads one article, by id or by an integer code, and returns it as an ArtInfo through Source.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateArtHotKeyFormShowArtDomain
	{
		void LoadNotDeletedRecordById(int artId);
		void LoadNotDeletedRecordByCode(int artCode);
		ArtInfo Source                  {get;}
	}
}
