/*
 * Groups the tare sub-domain and its update sub-domain under form-level Save, Clear and an
 * InfoEventHandler event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ITareFormDomain
	{
		event  InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();
		
		ITareFormTareDomain ITareDomain			{get;}
		IUpdateTareFormDomain IUpdateTareFormDomain	{get;}
	}
}
