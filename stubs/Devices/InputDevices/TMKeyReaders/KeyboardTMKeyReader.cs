// Stand-in TM key reader driver (keyboard wedge): the key code between '[' and ']' (parameters Prefix/Suffix) is one key.
namespace QuaneRen.Devices.InputDevices.TMKeyReaders
{
	public class KeyboardTMKeyReader : KeyboardWedgeDevice, ITMKeyReader
	{
		public KeyboardTMKeyReader()
		{
			Parameters = StartEndParameters("[", "]");
		}

		public string DeviceName
		{
			get { return "KeyboardTMKeyReader"; }
		}

		public string DeviceFriendlyName
		{
			get { return "Keyboard TM key reader"; }
		}

		public void Open(Port port)
		{
			Open(GetParameterValue("Prefix", "["), GetParameterValue("Suffix", "]"));
		}
	}
}
