// Stand-in for QuaneRen.Devices.InputDevices.TMKeyReaders.ITMKeyReader: the Touch Memory key reader driver interface.
namespace QuaneRen.Devices.InputDevices.TMKeyReaders
{
	public interface ITMKeyReader : IDevice
	{
		void Open(Port port);

		void Close();
	}
}
