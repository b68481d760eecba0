/*
 * Gathers the hot-key form's four sub-domains, covering hot keys, articles, packs and hot-key
 * sets, under form-level Save, Clear and an InfoEventHandler event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateArtHotKeyFormDomain
	{
		event  InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();
		
		IUpdateArtHotKeyFormArtHotKeyDomain IArtHotKeyDomain				{get;}
		IUpdateArtHotKeyFormArtDomain IArtDomain							{get;}
		IUpdateArtHotKeyFormPackDomain IPackDomain							{get;}
		IUpdateArtHotKeyFormArtHotKeySetDomain IArtHotKeySetDomain			{get;}
	}
}
