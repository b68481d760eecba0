/*
 * Bundles show, add, modify and restore sub-domains for Clnt records with a ClntInfo lookup by
 * name. It raises source update start and finish events and a database operation information
 * event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateClntFormClntDomain
	{
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		ClntInfo GetClntInfo(string clntName);

		IUpdateClntFormShowClntDomain IShowDomain { get; }
		IUpdateClntFormAddClntDomain IAddDomain { get; }
		IUpdateClntFormModifyClntDomain IModifyDomain { get; }
		IUpdateClntFormRestoreClntDomain IRestoreDomain { get; }
	}
}
