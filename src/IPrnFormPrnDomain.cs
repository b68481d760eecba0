/*
 * Prn sub-contract with the four shared events and IPermissions. IShowDomain handles loading, and
 * IUpdateDomain's only operation is Delete by Prn id.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IPrnFormPrnDomain
	{
		event MethodInvoker InterfaceNeedToUpdateSource;
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		IPermissions IPermissions {get;}
		IPrnFormShowPrnDomain IShowDomain { get; }
		IPrnFormUpdatePrnDomain IUpdateDomain { get; }
	}
}
