/*
 * Modifies a Clnt group from a whole ClntGrpInfo object.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateClntGrpFormModifyClntGrpDomain
	{
		void Modify(ClntGrpInfo clntGrpInfo);
	}
}
