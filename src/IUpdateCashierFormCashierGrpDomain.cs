/*
 * Exposes a show sub-domain for cashier groups, with source update start and finish events and a
 * database operation information event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashierFormCashierGrpDomain
	{
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		IUpdateCashierFormShowCashierGrpDomain IShowDomain { get; }
	}
}
