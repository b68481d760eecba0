/*
 * A show-only group contract with the four shared events and an IShowDomain getter. It has no
 * update or permissions accessor.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IExtGrpFormGrpDomain
	{
		event MethodInvoker InterfaceNeedToUpdateSource;
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		IExtGrpFormShowGrpDomain IShowDomain { get; }		
	}
}
