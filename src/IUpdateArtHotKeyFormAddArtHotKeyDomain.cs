/*
 * Adds one hot key that binds a pack id and a keystroke string within a hot-key set.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateArtHotKeyFormAddArtHotKeyDomain
	{
		void Add(int artHotKeySetId, int packId, string artHotKeyStroke);
	}
}
