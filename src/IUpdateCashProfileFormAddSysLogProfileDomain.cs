/*
 * Adds one SysLog profile described by a SysLogProfileInfo value.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashProfileFormAddSysLogProfileDomain
	{
		void Add(SysLogProfileInfo sysLogProfileInfo);
	}
}
