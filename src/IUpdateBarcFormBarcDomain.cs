/*
 * Describes the Barc domain: notifications, two BarcInfo lookups (one by name and one by mask),
 * and show, add and modify sub-domains.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateBarcFormBarcDomain
	{
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		event  InfoEventHandler NeedToUpdateDBOperationInformation;

		BarcInfo GetBarcInfo(string barcName);
		BarcInfo GetBarcMaskInfo(string barcMask);
		IUpdateBarcFormShowBarcDomain IShowDomain			{get;}
		IUpdateBarcFormAddBarcDomain IAddDomain				{get;}
		IUpdateBarcFormModifyBarcDomain IModifyDomain		{get;}
	}
}
