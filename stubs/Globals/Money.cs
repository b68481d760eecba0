// Stand-in for QuaneRen.Globals.Units.Money, the maker's money amount.
using System.Globalization;

namespace QuaneRen.Globals.Units
{
	public struct Money
	{
		private readonly decimal amount;

		public Money(decimal amount)
		{
			this.amount = amount;
		}

		public decimal DecimalAmount
		{
			get { return amount; }
		}

		public override string ToString()
		{
			return amount.ToString("0.00", CultureInfo.CurrentCulture);
		}
	}
}
