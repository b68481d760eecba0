/*
 * Single-operation contract that deletes one Prclevel by integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IPrcLevelFormDeletePrcLevelDomain
	{
		void Delete(int prcLevelId);
	}
}
