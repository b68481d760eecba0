/*
 * Pairs show and update sub-domains for a cash profile's BPvg data with start and finish
 * notifications and an InfoEventHandler event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashProfileFormCashProfileBPvgDomain
	{
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		event  InfoEventHandler NeedToUpdateDBOperationInformation;
		
		IUpdateCashProfileFormShowCashProfileBPvgDomain IShowDomain		{get;}
		IUpdateCashProfileFormUpdateCashProfileBPvgDomain IUpdateDomain {get;}
	}
}
