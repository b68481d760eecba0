// Stand-in for QuaneRen.Devices.DeviceException: a device or its driver failed.
using System;

namespace QuaneRen.Devices
{
	public class DeviceException : Exception
	{
		public DeviceException(string message)
			: base(message)
		{
		}
	}
}
