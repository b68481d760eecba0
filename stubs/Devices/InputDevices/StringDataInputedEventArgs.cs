// Stand-in for QuaneRen.Devices.InputDevices.StringDataInputedEventArgs and its handler: a string read by a device.
using System;

namespace QuaneRen.Devices.InputDevices
{
	public delegate void StringDataInputedEventHandler(object sender, StringDataInputedEventArgs e);

	public class StringDataInputedEventArgs : EventArgs
	{
		private readonly string message;

		public StringDataInputedEventArgs(string message)
		{
			this.message = message;
		}

		public string Message
		{
			get { return message; }
		}
	}
}
