/*
 * Exposes pack data for the hot-key form: notifications, a PackInfo lookup by pack id and a show
 * sub-domain.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateArtHotKeyFormPackDomain
	{
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		event  InfoEventHandler NeedToUpdateDBOperationInformation;

		PackInfo GetPackInfo(int packId);

		IUpdateArtHotKeyFormShowPackDomain IShowDomain 		{get;}
	}
}
