/*
 * Bundles show, add, modify and restore sub-domains for cashiers. It has CashierInfo lookups by
 * cashier name or by cashier key, two MethodInvoker events for the start and finish of a source
 * update, and a database operation information event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashierFormCashierDomain
	{
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		CashierInfo GetCashierInfoByCashierName(string cashierName);
		CashierInfo GetCashierInfoByCashierKey(string cashierKey);

		IUpdateCashierFormShowCashierDomain IShowDomain { get; }
		IUpdateCashierFormAddCashierDomain IAddDomain { get; }
		IUpdateCashierFormModifyCashierDomain IModifyDomain { get; }
		IUpdateCashierFormRestoreCashierDomain IRestoreDomain { get; }
	}

}
