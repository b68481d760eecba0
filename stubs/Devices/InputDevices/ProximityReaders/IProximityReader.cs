// Stand-in for QuaneRen.Devices.InputDevices.ProximityReaders.IProximityReader: the proximity card reader driver interface.
namespace QuaneRen.Devices.InputDevices.ProximityReaders
{
	public interface IProximityReader : IDevice
	{
		void Open(Port port);

		void Close();
	}
}
