// Stand-in for the maker's keyboard-wedge driver logic: collects the keystrokes between a start text and an end symbol and raises StringDataInputed with them.
using System.Text;

namespace QuaneRen.Devices.InputDevices
{
	public abstract class KeyboardWedgeDevice : IDeviceMessage
	{
		private readonly StringBuilder data = new StringBuilder();
		private string startText = string.Empty;
		private char endSymbol = '\r';
		private int matched;
		private bool collecting;
		private bool opened;

		public event StringDataInputedEventHandler StringDataInputed;

		public Parameter[] Parameters { get; set; }

		public Port DefaultPort
		{
			get { return new Port(PortType.USB); }
		}

		protected void Open(string startText, string endText)
		{
			this.startText = startText ?? string.Empty;
			endSymbol = string.IsNullOrEmpty(endText) ? '\r' : endText[0];
			Reset();
			opened = true;
		}

		public void Close()
		{
			opened = false;
			Reset();
		}

		public void CheckMessage()
		{
		}

		public bool OnKeyDown(char symbol)
		{
			if (!opened || startText.Length == 0)
				return false;

			if (collecting)
			{
				if (symbol == endSymbol)
				{
					string message = data.ToString();
					Reset();
					if (StringDataInputed != null)
						StringDataInputed(this, new StringDataInputedEventArgs(message));
				}
				else
					data.Append(symbol);
				return true;
			}

			if (symbol != startText[matched])
			{
				matched = 0;
				if (symbol != startText[0])
					return false;
			}
			matched++;
			if (matched == startText.Length)
			{
				matched = 0;
				collecting = true;
			}
			return true;
		}

		protected string GetParameterValue(string key, string defaultValue)
		{
			if (Parameters != null)
				foreach (Parameter parameter in Parameters)
					if (parameter != null && parameter.Key == key && !string.IsNullOrEmpty(parameter.StringValue))
						return parameter.StringValue;
			return defaultValue;
		}

		protected static Parameter[] StartEndParameters(string start, string end)
		{
			Parameter prefix = new Parameter("Prefix", Parameter.ParametrType.String);
			prefix.StringValue = start;
			Parameter suffix = new Parameter("Suffix", Parameter.ParametrType.String);
			suffix.StringValue = end;
			return new Parameter[] { prefix, suffix };
		}

		private void Reset()
		{
			data.Length = 0;
			matched = 0;
			collecting = false;
		}
	}
}
