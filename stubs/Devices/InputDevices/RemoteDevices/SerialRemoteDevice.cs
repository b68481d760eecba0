// Stand-in remote device driver: only describes itself (name, default port COM1, no parameters).
namespace QuaneRen.Devices.InputDevices.RemoteDevices
{
	public class SerialRemoteDevice : IRemoteDevice
	{
		public SerialRemoteDevice()
		{
			Parameters = new Parameter[0];
		}

		public string DeviceName
		{
			get { return "SerialRemoteDevice"; }
		}

		public string DeviceFriendlyName
		{
			get { return "Serial remote device"; }
		}

		public Port DefaultPort
		{
			get { return new Port(PortType.COM, 1); }
		}

		public Parameter[] Parameters { get; set; }
	}
}
