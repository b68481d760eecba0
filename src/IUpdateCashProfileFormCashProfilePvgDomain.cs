/*
 * Pairs show and update sub-domains for a cash profile's Pvg data with start and finish
 * notifications and an InfoEventHandler event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashProfileFormCashProfilePvgDomain
	{
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		event  InfoEventHandler NeedToUpdateDBOperationInformation;
		
		IUpdateCashProfileFormShowCashProfilePvgDomain IShowDomain		{get;}
		IUpdateCashProfileFormUpdateCashProfilePvgDomain IUpdateDomain	{get;}
	}
}
