/*
 * Loads one hot-key set by id and exposes it as an ArtHotKeySetInfo.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateArtHotKeySetFormShowArtHotKeySetDomain
	{
		void LoadRecordIntoDataSet(int artHotKeySetId);
		ArtHotKeySetInfo Source                  {get;}
	}
}
