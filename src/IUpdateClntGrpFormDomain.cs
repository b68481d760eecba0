/*
 * Groups the Clnt group form's five sub-domains (Clnt group, disc, bonus, Sarea-Clnt group and
 * Sarea) behind Save, Clear and one database operation information event.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateClntGrpFormDomain
	{
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();

		IUpdateClntGrpFormClntGrpDomain IClntGrpDomain { get; }
		IUpdateClntGrpFormDiscDomain IDiscDomain { get; }
		IUpdateClntGrpFormBonusDomain IBonusDomain { get; }
		IUpdateClntGrpFormSareaClntGrpDomain ISareaClntGrpDomain { get; }
		IUpdateClntGrpFormSareaDomain ISareaDomain { get; }
	}
}
