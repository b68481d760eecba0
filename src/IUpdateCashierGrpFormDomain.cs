/*
 * Groups the cashier group and cashier Pvg sub-domains behind Save, Clear and one database
 * operation information event.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashierGrpFormDomain
	{
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();

		IUpdateCashierGrpFormCashierGrpDomain ICashierGrpDomain { get; }
		IUpdateCashierGrpFormCashierPvgDomain ICashierPvgDomain { get; }
	}
}
