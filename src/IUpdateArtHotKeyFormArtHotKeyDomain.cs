/*
 * Describes the hot-key domain of the hot-key form: notifications, a lookup returning
 * ArtHotKeyInfo for a set id and keystroke, and show, add, modify and restore sub-domains.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateArtHotKeyFormArtHotKeyDomain
	{
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		event  InfoEventHandler NeedToUpdateDBOperationInformation;

		ArtHotKeyInfo GetArtHotKeyInfo(int artHotKeySetId, string artHotKeyStroke);

		IUpdateArtHotKeyFormShowArtHotKeyDomain IShowDomain		{get;}
		IUpdateArtHotKeyFormAddArtHotKeyDomain IAddDomain		{get;}
		IUpdateArtHotKeyFormModifyArtHotKeyDomain IModifyDomain	{get;}
		IUpdateArtHotKeyFormRestoreArtHotKeyDomain IRestoreDomain	{get;}
	}
}
