/*
 * Sarea sub-contract with three MethodInvoker events and an IShowDomain getter. Like its firm
 * sibling, it declares no InfoEventHandler event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IParentFormSareaDomain
	{
		event MethodInvoker InterfaceNeedToUpdateSource;
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;

		IParentFormShowSareaDomain IShowDomain { get; }		
	}
}
