/*
 * PrnScheme sub-contract with the four shared events and IPermissions. IShowDomain handles
 * loading, and IUpdateDomain's only operation is Delete by PrnScheme id.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IPrnSchemeFormPrnSchemeDomain
	{
		event MethodInvoker InterfaceNeedToUpdateSource;
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		IPermissions IPermissions {get;}		
		IPrnSchemeFormShowPrnSchemeDomain IShowDomain { get; }
		IPrnSchemeFormUpdatePrnSchemeDomain IUpdateDomain { get; }
	}
}
