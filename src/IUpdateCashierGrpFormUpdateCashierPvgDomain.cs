/*
 * Sets one CashierPermissions entry as allowed or not for a cashier group id.
 */
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashierGrpFormUpdateCashierPvgDomain
	{
		void Update(int cashierGrpId, CashierPermissions cashierKey, bool allowed);
	}
}
