/*
 * Changes one hot key's set, pack and keystroke, identified by its integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateArtHotKeyFormModifyArtHotKeyDomain
	{
		void Modify(int artHotKeyId, int artHotKeySetId, int packId, string artHotKeyStroke);
	}
}
