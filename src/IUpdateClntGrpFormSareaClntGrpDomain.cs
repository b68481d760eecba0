/*
 * Bundles show, add and delete sub-domains for Sarea-Clnt group links and a Clone returning a
 * DataTable. It raises source update start and finish events and a database operation information
 * event.
 */
using System.Data;
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateClntGrpFormSareaClntGrpDomain
	{
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		DataTable Clone();

		IUpdateClntGrpFormShowSareaClntGrpDomain IShowDomain { get; }
		IUpdateClntGrpFormAddSareaClntGrpDomain IAddDomain { get; }
		IUpdateClntGrpFormDeleteSareaClntGrpDomain IDeleteDomain { get; }
	}
}
