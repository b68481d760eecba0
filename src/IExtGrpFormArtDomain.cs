/*
 * Declares four events a caller can subscribe to, plus a read-only IShowDomain getter. The Art
 * loading and display members are reached through that getter, not on this type.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IExtGrpFormArtDomain
	{
		event MethodInvoker InterfaceNeedToUpdateSource;
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		IExtGrpFormShowArtDomain IShowDomain { get;} 
	}
}
