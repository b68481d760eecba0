/*
 * Describes the cash profile domain: start and finish notifications, a CashProfileInfo lookup by
 * profile name, and show, add and modify sub-domains.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashProfileFormCashProfileDomain
	{
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		event  InfoEventHandler NeedToUpdateDBOperationInformation;

		CashProfileInfo GetCashProfileInfo(string cashProfileName);

		IUpdateCashProfileFormShowCashProfileDomain IShowDomain		{get;}
		IUpdateCashProfileFormAddCashProfileDomain IAddDomain		{get;}
		IUpdateCashProfileFormModifyCashProfileDomain IModifyDomain {get;}
	}
}
