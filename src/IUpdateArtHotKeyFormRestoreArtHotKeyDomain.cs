/*
 * Restores one hot key, taking the same four arguments as Modify.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateArtHotKeyFormRestoreArtHotKeyDomain
	{
		void Restore(int artHotKeyId, int artHotKeySetId, int packId, string artHotKeyStroke);
	}
}
