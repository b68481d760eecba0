/*
 * A single Modify operation that takes a whole SysLogProfileInfo object.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashProfileFormModifySysLogProfileDomain
	{
		void Modify(SysLogProfileInfo sysLogProfileInfo);
	}
}
