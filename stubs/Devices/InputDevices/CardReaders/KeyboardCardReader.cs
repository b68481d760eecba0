// Stand-in magnetic card reader driver (keyboard wedge): the track data between the start sentinel ';' and the end sentinel '?' (both settable as parameters Prefix/Suffix) are one card.
namespace QuaneRen.Devices.InputDevices.CardReaders
{
	public class KeyboardCardReader : KeyboardWedgeDevice, ICardReader
	{
		public KeyboardCardReader()
		{
			Parameters = StartEndParameters(";", "?");
		}

		public string DeviceName
		{
			get { return "KeyboardCardReader"; }
		}

		public string DeviceFriendlyName
		{
			get { return "Keyboard magnetic card reader"; }
		}

		public void Open(Port port)
		{
			Open(GetParameterValue("Prefix", ";"), GetParameterValue("Suffix", "?"));
		}
	}
}
