/*
 * Pairs show and update sub-domains for a cash profile's SPvg data with start and finish
 * notifications and an InfoEventHandler event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashProfileFormCashProfileSPvgDomain
	{
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		event InfoEventHandler NeedToUpdateDBOperationInformation;
		
		IUpdateCashProfileFormShowCashProfileSPvgDomain IShowDomain		{get;}
		IUpdateCashProfileFormUpdateCashProfileSPvgDomain IUpdateDomain {get;}
	}
}
