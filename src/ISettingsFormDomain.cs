/*
 * Groups a settings form's input-device chooser domain and input-device domain under form-level
 * Save, Clear and an InfoEventHandler event.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ISettingsFormDomain
	{
		event  InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();
		
		IChooseInputDeviceFormDomain IChooseInputDeviceFormDomain				   {get;}
        ISettingsFormInputDeviceDomain InputDeviceDomain                           {get;}	
	}
}
