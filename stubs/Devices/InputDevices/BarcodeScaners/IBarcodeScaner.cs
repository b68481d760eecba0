// Stand-in for QuaneRen.Devices.InputDevices.BarcodeScaners.IBarcodeScaner: the barcode scanner driver interface.
namespace QuaneRen.Devices.InputDevices.BarcodeScaners
{
	public interface IBarcodeScaner : IDevice
	{
		void Open(Port port, string prefix);

		void Close();
	}
}
