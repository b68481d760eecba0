/*
 * Groups the unit sub-domain and its update sub-domain under form-level Save, Clear and an
 * InfoEventHandler event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUnitFormDomain
	{
		event  InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();
		
		IUnitFormUnitDomain IUnitDomain				{get;}
		IUpdateUnitFormDomain IUpdateUnitFormDomain	{get;}
	}
}
