/*
 * Changes one input device's Port and its Parameter array, identified by an integer device id.
 */
using QuaneRen.Globals;
using QuaneRen.Devices;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ISettingsFormModifyInputDeviceDomain
	{
		void Modify(int deviceId, Port port, Parameter[] parameters);
	}
}
