// Stand-in for QuaneRen.MP2003.CashDesk.Discount.DiscParser.DiscountParser, the cash desk's discount parser: here it only holds the discount's database fields.
namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser
{
	public class DiscountParser
	{
		private readonly DiscountDBData discountDBData;

		public DiscountParser(DiscountDBData discountDBData)
		{
			this.discountDBData = discountDBData;
		}

		public DiscountDBData DiscountDBData
		{
			get { return discountDBData; }
		}
	}
}
