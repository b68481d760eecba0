using System;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Argument of MessageWasReceivedEventHandler: the message received from an input device.
	/// </summary>
	public class InputSubsystemMessageEventArgs : EventArgs
	{
		private readonly string message;

		public InputSubsystemMessageEventArgs(string message)
		{
			this.message = message;
		}

		public string Message
		{
			get { return message; }
		}
	}
}
