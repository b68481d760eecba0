/*
 * Restores a Clnt group from a whole ClntGrpInfo object.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateClntGrpFormRestoreClntGrpDomain
	{
		void Restore(ClntGrpInfo clntGrpInfo);
	}
}
