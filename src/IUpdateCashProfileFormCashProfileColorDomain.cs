/*
 * Pairs show and update sub-domains for a cash profile's color data with start and finish
 * notifications and an InfoEventHandler event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashProfileFormCashProfileColorDomain
	{
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		event  InfoEventHandler NeedToUpdateDBOperationInformation;
		
		IUpdateCashProfileFormShowCashProfileColorDomain IShowDomain			{get;}
		IUpdateCashProfileFormUpdateCashProfileColorDomain IUpdateDomain		{get;}
	}
}
