/*
 * Restores one tare record, identified by its integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ITareFormRestoreTareDomain
	{
		void Restore(int tareId);
	}
}
