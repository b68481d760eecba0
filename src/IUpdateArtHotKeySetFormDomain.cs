/*
 * Wraps the hot-key set sub-domain with form-level Save, Clear and an InfoEventHandler event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateArtHotKeySetFormDomain
	{
		event  InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();
		
		IUpdateArtHotKeySetFormArtHotKeySetDomain IArtHotKeySetDomain		{get;}
	}
}
