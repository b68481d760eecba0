/*
 * Adds one input device described by an InputDeviceDriverInfo value.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ISettingsFormAddInputDeviceDomain
	{
		void Add(InputDeviceDriverInfo driverInfo);
	}
}
