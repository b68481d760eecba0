/*
 * Read-only description of an input device driver: its name, friendly name, device type, default
 * port and parameter array, all set once by the constructor.
 */
using QuaneRen.Devices;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public class InputDeviceDriverInfo
	{
		#region > Fields <

		private readonly string deviceName;
		private readonly string deviceFriendlyName;
		private readonly InputDeviceType deviceType;
		private readonly Port port;
		/// <summary>
		/// readonly fixes only the array reference. Any caller can still replace the array's
		/// elements through Parameters.
		/// </summary>
		private readonly Parameter[] parameters;

		#endregion > Fields <

		/// <summary>
		/// defaultPort is stored as Port, so the Port property gives the driver's default, not a
		/// port configured elsewhere.
		/// </summary>
		public InputDeviceDriverInfo(string deviceName, string deviceFriendlyName, InputDeviceType deviceType, Port defaultPort, Parameter[] parameters)
		{
			this.deviceName = deviceName;
			this.deviceFriendlyName = deviceFriendlyName;
			this.deviceType = deviceType;
			this.port = defaultPort;
			this.parameters = parameters;
		}

		#region > Properties <

		public string DeviceName
		{
			get { return deviceName; }
		}

		public string DeviceFriendlyName
		{
			get { return deviceFriendlyName; }
		}

		public InputDeviceType DeviceType
		{
			get { return deviceType; }
		}

		public Port Port
		{
			get { return port; }
		}

		public Parameter[] Parameters
		{
			get { return parameters; }
		}

		#endregion > Properties <
	}
}
