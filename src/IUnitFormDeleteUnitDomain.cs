/*
 * Deletes one unit record, identified by its integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUnitFormDeleteUnitDomain
	{
		void Delete(int unitId);
	}
}
