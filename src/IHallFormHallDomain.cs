/*
 * Hall sub-contract holding the four shared events and an IPermissions object. IShowDomain handles
 * loading rows, and IUpdateDomain's only operation is Delete by hall id.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IHallFormHallDomain
	{
		event MethodInvoker InterfaceNeedToUpdateSource;
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		IPermissions IPermissions {get;}
		IHallFormShowHallDomain IShowDomain { get; }
		IHallFormUpdateHallDomain IUpdateDomain { get; }
	}
}
