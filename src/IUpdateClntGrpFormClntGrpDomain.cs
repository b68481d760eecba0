/*
 * Bundles show, add, modify and restore sub-domains for Clnt groups. It has a ClntGrpInfo lookup
 * by name and GetNewClntGrpId, plus source update start and finish events and a database operation
 * information event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateClntGrpFormClntGrpDomain
	{
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		ClntGrpInfo GetClntGrpInfo(string clntGrpName);
		int GetNewClntGrpId();

		IUpdateClntGrpFormShowClntGrpDomain IShowDomain { get; }
		IUpdateClntGrpFormAddClntGrpDomain IAddDomain { get; }
		IUpdateClntGrpFormModifyClntGrpDomain IModifyDomain { get; }
		IUpdateClntGrpFormRestoreClntGrpDomain IRestoreDomain { get; }
	}
}
