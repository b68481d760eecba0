/*
 * Bundles show, add and modify sub-domains for cashier groups with a CashierGrpInfo lookup by
 * group name. It raises source update start and finish events and a database operation information
 * event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashierGrpFormCashierGrpDomain
	{
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		CashierGrpInfo GetCashierGrpInfo(string cashierGrpName);

		IUpdateCashierGrpFormShowCashierGrpDomain IShowDomain { get; }
		IUpdateCashierGrpFormAddCashierGrpDomain IAddDomain { get; }
		IUpdateCashierGrpFormModifyCashierGrpDomain IModifyDomain { get; }
	}
}
