/*
 * Bundles IShow, IAdd, IDelete and IRestore sub-domains for Sarea-cashier pairings. It raises
 * source update start and finish events and a database operation information event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashierFormSareaCashierDomain
	{
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		IUpdateCashierFormShowSareaCashierDomain IShow { get; }
		IUpdateCashierFormAddSareaCashierDomain IAdd { get; }
		IUpdateCashierFormDeleteSareaCashierDomain IDelete { get; }
		IUpdateCashierFormRestoreSareaCashierDomain IRestore { get; }
	}
}
