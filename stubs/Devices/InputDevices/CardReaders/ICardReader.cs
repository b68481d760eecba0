// Stand-in for QuaneRen.Devices.InputDevices.CardReaders.ICardReader: the magnetic card reader driver interface.
namespace QuaneRen.Devices.InputDevices.CardReaders
{
	public interface ICardReader : IDevice
	{
		void Open(Port port);

		void Close();
	}
}
