/*
 * Groups the SaUser profile sub-domain and its update sub-domain under form-level Save, Clear and
 * one InfoEventHandler event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ISaUserProfileFormDomain
	{
		event  InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();
		
		ISaUserProfileFormSaUserProfileDomain ISaUserProfile			   {get;}
		IUpdateSaUserProfileFormDomain UpdateSaUserProfileFormDomain	   {get;}
	}
}
