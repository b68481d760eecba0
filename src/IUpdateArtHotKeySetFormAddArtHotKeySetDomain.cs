/*
 * Adds one hot-key set, given only its name string.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateArtHotKeySetFormAddArtHotKeySetDomain
	{
		void Add(string artHotKeySetName);
	}
}
