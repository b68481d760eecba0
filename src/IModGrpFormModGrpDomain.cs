/*
 * Offers the four shared events, loading through IShowDomain, and Delete by ModGrp id through
 * IUpdateDomain. IPermissions exposes flags callers can read before deleting.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IModGrpFormModGrpDomain
	{
		event MethodInvoker InterfaceNeedToUpdateSource;
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		IModGrpFormShowModGrpDomain IShowDomain { get; }
		IModGrpFormUpdateModGrpDomain IUpdateDomain { get;} 
		IPermissions IPermissions { get; }
	}
}
