/*
 * Exposes a disc show sub-domain and a Clone that returns a DataTable. It raises source update
 * start and finish events and a database operation information event.
 */
using System.Data;
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateClntGrpFormDiscDomain
	{
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		DataTable Clone();

		IUpdateClntGrpFormShowDiscDomain IShowDomain { get; }
	}
}
