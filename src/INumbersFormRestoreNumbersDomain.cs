/*
 * Single-operation contract that restores one Numbers record by integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface INumbersFormRestoreNumbersDomain
	{
		void Restore(int numberId);
	}
}
