/*
 * Loads one hot key by id and exposes it as an ArtHotKeyInfo.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateArtHotKeyFormShowArtHotKeyDomain
	{
		void LoadRecordIntoDataSet(int artHotKeyId);
		ArtHotKeyInfo Source                  {get;}
	}
}
