/*
 * Groups the cashier form's four sub-domains (cashier, cashier group, Sarea and Sarea-cashier)
 * behind Save, Clear and one database operation information event.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashierFormDomain
	{
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();

		IUpdateCashierFormCashierDomain ICashierDomain { get; }
		IUpdateCashierFormCashierGrpDomain ICashierGrpDomain { get; }
		IUpdateCashierFormSareaDomain ISareaDomain { get; }
		IUpdateCashierFormSareaCashierDomain ISareaCashierDomain { get; }
	}
}
