/*
 * Loads one SysLog profile by id and reads it back as SysLogProfileInfo through Source.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashProfileFormShowSysLogProfileDomain
	{
		void LoadDataIntoDataSet(int sysLogProfileId);

		SysLogProfileInfo Source { get; }
	}
}
