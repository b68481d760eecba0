/*
 * Pairs show and update sub-domains for a cash profile's key data with start and finish
 * notifications and an InfoEventHandler event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashProfileFormCashProfileKeyDomain
	{
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		event  InfoEventHandler NeedToUpdateDBOperationInformation;

		IUpdateCashProfileFormShowCashProfileKeyDomain IShowDomain		{get;}
		IUpdateCashProfileFormUpdateCashProfileKeyDomain IUpdateDomain	{get;}
	}
}
