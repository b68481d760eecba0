/*
 * Prclevel sub-contract with only the four shared events and an IShowDomain getter. It has no
 * permissions or update accessor.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface INomenclatureFormPrclevelDomain
	{
		event MethodInvoker InterfaceNeedToUpdateSource;
		event MethodInvoker SourceUpdatingWasStarted;
		event MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		INomenclatureFormShowPrclevelDomain IShowDomain { get; }		
	}
}
