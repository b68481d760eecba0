/*
 * Offers the four shared events and loading through IShowDomain. Delete and SetGroupParent are
 * reached through IUpdateDomain, and IPermissions exposes flags that callers can read before those
 * calls.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IExtGrpFormExtGrpDomain
	{
		event MethodInvoker InterfaceNeedToUpdateSource;
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		IExtGrpFormShowExtGrpDomain IShowDomain { get;}
		IExtGrpFormUpdateExtGrpDomain IUpdateDomain { get;} 
		IPermissions IPermissions { get; }
	}
}
