/*
 * Wraps the Barc sub-domain with form-level Save, Clear and an InfoEventHandler event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateBarcFormDomain
	{
		event  InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();
		
		IUpdateBarcFormBarcDomain IBarc			{get;}
	}
}
