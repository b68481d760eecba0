/*
 * Exposes article lookup for the hot-key form: start and finish notifications, an InfoEventHandler
 * event and a show sub-domain.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateArtHotKeyFormArtDomain
	{
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		event  InfoEventHandler NeedToUpdateDBOperationInformation;
		
		IUpdateArtHotKeyFormShowArtDomain IShow						{get;}
	}
}
