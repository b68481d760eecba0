/*
 * Changes the name of one hot-key set, identified by its integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateArtHotKeySetFormModifyArtHotKeySetDomain
	{
		void Modify(int artHotKeySetId, string artHotKeySetName);
	}
}
