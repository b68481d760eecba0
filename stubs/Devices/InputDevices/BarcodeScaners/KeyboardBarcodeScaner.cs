// Stand-in barcode scanner driver (keyboard wedge): the characters after the prefix given to Open, up to Enter, are one barcode.
namespace QuaneRen.Devices.InputDevices.BarcodeScaners
{
	public class KeyboardBarcodeScaner : KeyboardWedgeDevice, IBarcodeScaner
	{
		public KeyboardBarcodeScaner()
		{
			Parameters = new Parameter[0];
		}

		public string DeviceName
		{
			get { return "KeyboardBarcodeScaner"; }
		}

		public string DeviceFriendlyName
		{
			get { return "Keyboard barcode scanner"; }
		}

		public void Open(Port port, string prefix)
		{
			Open(prefix, "\r");
		}
	}
}
