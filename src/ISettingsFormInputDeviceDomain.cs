/*
 * Describes the input-device part of a settings form: a domain that raises start and finish
 * notifications, returns a device's Parameter array by id, and exposes show, delete, add and
 * modify sub-domains. Unlike most sibling show domains, it declares no UpdateSource and no
 * InterfaceNeedToUpdateSource event.
 */
using System.Data;
using System.Windows.Forms;

using QuaneRen.Globals;
using QuaneRen.Devices;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ISettingsFormInputDeviceDomain
	{
		event  InfoEventHandler NeedToUpdateDBOperationInformation;
		event  MethodInvoker SourceUpdatingWasStarted;
		event  MethodInvoker SourceUpdatingWasFinished;
		Parameter[] GetDeviceParameters(int deviceId);

		ISettingsFormShowInputDeviceDomain IShowDomain              {get;}
		ISettingsFormDeleteInputDeviceDomain IDeleteDomain          {get;}
		ISettingsFormAddInputDeviceDomain IAddDomain                {get;}
		ISettingsFormModifyInputDeviceDomain IModifyDomain          {get;}
	}

	public interface ISettingsFormShowInputDeviceDomain
	{
		void LoadData();

		DataTable Source                                                                          {get;}
		/// <summary>
		/// These six string getters sit beside Source where sibling show domains place their column
		/// names, but they drop the ColumnName suffix.
		/// </summary>
		string DeviceFriendlyName                                                                 {get;}
		string DeviceName                                                                         {get;}
		string DeviceId                                                                           {get;}
		string PortType                                                                           {get;}
		string PortNumber                                                                         {get;}
		string PortAddress                                                                        {get;}
	}
}
