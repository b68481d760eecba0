/*
 * Single-operation contract that restores one firm by its integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IFirmFormRestoreFirmDomain
	{
		void Restore(int firmId);
	}
}
