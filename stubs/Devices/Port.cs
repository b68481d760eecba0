// Stand-in for QuaneRen.Devices.Port and PortType: the port a device is attached to.
namespace QuaneRen.Devices
{
	public enum PortType
	{
		COM,
		USB
	}

	public class Port
	{
		private readonly PortType type;
		private readonly int number;

		public Port(PortType type)
			: this(type, 0)
		{
		}

		public Port(PortType type, int number)
		{
			this.type = type;
			this.number = number;
		}

		public PortType Type
		{
			get { return type; }
		}

		public int Number
		{
			get { return number; }
		}

		public string IPAddress
		{
			get { return string.Empty; }
		}
	}
}
