/*
 * Exposes a Sarea show sub-domain, with source update start and finish events and a database
 * operation information event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashierFormSareaDomain
	{
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		IUpdateCashierFormShowSareaDomain IShow { get; }
	}
}
