/*
 * Firm sub-contract with three MethodInvoker events and an IShowDomain getter. It declares no
 * InfoEventHandler event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IParentFormFirmDomain
	{
		event MethodInvoker InterfaceNeedToUpdateSource;
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;

		IParentFormShowFirmDomain IShowDomain { get; }
	}
}
