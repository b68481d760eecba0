/*
 * Adds a Clnt group from a whole ClntGrpInfo object.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateClntGrpFormAddClntGrpDomain
	{
		void Add(ClntGrpInfo clntGrpInfo);
	}
}
