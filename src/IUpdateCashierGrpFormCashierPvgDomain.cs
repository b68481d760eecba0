/*
 * Pairs a show sub-domain with an update sub-domain for cashier group Pvg data. It raises source
 * update start and finish events and a database operation information event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashierGrpFormCashierPvgDomain
	{
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		IUpdateCashierGrpFormShowCashierPvgDomain IShowDomain { get; }

		IUpdateCashierGrpFormUpdateCashierPvgDomain IUpdateDomain { get; }

	}
}
