// Stand-in proximity card reader driver (keyboard wedge): the card number between '{' and '}' (parameters Prefix/Suffix) is one card.
namespace QuaneRen.Devices.InputDevices.ProximityReaders
{
	public class KeyboardProximityReader : KeyboardWedgeDevice, IProximityReader
	{
		public KeyboardProximityReader()
		{
			Parameters = StartEndParameters("{", "}");
		}

		public string DeviceName
		{
			get { return "KeyboardProximityReader"; }
		}

		public string DeviceFriendlyName
		{
			get { return "Keyboard proximity card reader"; }
		}

		public void Open(Port port)
		{
			Open(GetParameterValue("Prefix", "{"), GetParameterValue("Suffix", "}"));
		}
	}
}
