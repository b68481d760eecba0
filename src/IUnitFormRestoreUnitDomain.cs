/*
 * Restores one unit record, identified by its integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUnitFormRestoreUnitDomain
	{
		void Restore(int unitId);
	}
}
