/*
 * Ties the SaUser form's user sub-domain and update sub-domain together under form-level Save,
 * Clear and one InfoEventHandler event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ISaUserFormDomain
	{
		event  InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();
		
		ISaUserFormSaUserDomain ISaUser				   					{get;}
		IUpdateSaUserFormDomain IUpdateSaUserFormDomain                 {get;}
	}
}
