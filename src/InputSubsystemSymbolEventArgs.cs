using System;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Argument of SymbolWasReceivedEventHandler: the symbol received from an input device.
	/// </summary>
	public class InputSubsystemSymbolEventArgs : EventArgs
	{
		private readonly char symbol;

		public InputSubsystemSymbolEventArgs(char symbol)
		{
			this.symbol = symbol;
		}

		public char Symbol
		{
			get { return symbol; }
		}
	}
}
