/*
 * Single-operation contract that restores one Prclevel by integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IPrcLevelFormRestorePrcLevelDomain
	{
		void Restore(int prcLevelId);
	}
}
