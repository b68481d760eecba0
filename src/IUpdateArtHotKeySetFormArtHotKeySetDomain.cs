/*
 * Describes the hot-key set form's domain: notifications, an ArtHotKeySetInfo lookup by set name,
 * and show, add and modify sub-domains, where add takes just a name.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateArtHotKeySetFormArtHotKeySetDomain
	{
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		event  InfoEventHandler NeedToUpdateDBOperationInformation;

		ArtHotKeySetInfo GetArtHotKeySetInfo(string artHotKeySetName);
		IUpdateArtHotKeySetFormShowArtHotKeySetDomain IShow			{get;}
		IUpdateArtHotKeySetFormAddArtHotKeySetDomain IAdd			{get;}
		IUpdateArtHotKeySetFormModifyArtHotKeySetDomain IModify		{get;}
	}
}
