// Stand-in for QuaneRen.Devices.InputDevices.RemoteDevices.IRemoteDevice: the remote device driver interface.
namespace QuaneRen.Devices.InputDevices.RemoteDevices
{
	public interface IRemoteDevice : IDevice
	{
	}
}
