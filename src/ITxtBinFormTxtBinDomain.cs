/*
 * Describes the TxtBin domain: change notifications plus permissions, show and update sub-domains,
 * where the update part offers only Delete.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ITxtBinFormTxtBinDomain
	{
		event  MethodInvoker InterfaceNeedToUpdateSource;
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		event  InfoEventHandler NeedToUpdateDBOperationInformation;

		IPermissions IPermissions				{get;}
		ITxtBinFormShowTxtBinDomain IShowDomain	{get;}
		ITxtBinFormUpdateTxtBinDomain IUpdateDomain {get;}
	}
}
