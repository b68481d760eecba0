/*
 * Wraps the single tax-group sub-domain with form-level Save, Clear and an InfoEventHandler event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ITaxGrpFormDomain
	{
		event  InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();
		
		ITaxGrpFormTaxGrpDomain ITaxGrpDomain				   {get;}
	}
}
