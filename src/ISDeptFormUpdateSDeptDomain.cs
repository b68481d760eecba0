/*
 * Deletes one SDept record, identified by its integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ISDeptFormUpdateSDeptDomain
	{
		void Delete(int sDeptId);
	}
}
