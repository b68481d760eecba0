// Stand-in for QuaneRen.Devices.InputDevices.IDeviceMessage: a driver fed with the keystrokes of a keyboard-wedge device.
namespace QuaneRen.Devices.InputDevices
{
	public interface IDeviceMessage
	{
		event StringDataInputedEventHandler StringDataInputed;

		void CheckMessage();

		bool OnKeyDown(char symbol);
	}
}
