/*
 * Groups the cash profile form's seven sub-domains (profile, SPvg, BPvg, Pvg, color, key and
 * SysLog profile) as read-only properties, next to Save, Clear and one event that carries database
 * operation information.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashProfileFormDomain
	{
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();

		IUpdateCashProfileFormCashProfileDomain ICashProfileDomain { get; }
		IUpdateCashProfileFormCashProfileSPvgDomain ICashProfileSPvgDomain { get; }
		IUpdateCashProfileFormCashProfileBPvgDomain ICashProfileBPvgDomain { get; }
		IUpdateCashProfileFormCashProfilePvgDomain ICashProfilePvgDomain { get; }
		IUpdateCashProfileFormCashProfileColorDomain ICashProfileColorDomain { get; }
		IUpdateCashProfileFormCashProfileKeyDomain ICashProfileKeyDomain { get; }
		IUpdateCashProfileFormSysLogProfileDomain ISysLogProfileDomain { get; }
	}
}
