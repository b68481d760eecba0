// Stand-in for QuaneRen.MP2003.CashDesk.Discount.DiscParser.DiscountDBData: a discount's condition, date, time and value fields as stored in the database.
namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser
{
	public class DiscountDBData
	{
		public string Condition { get; set; }

		public string Date { get; set; }

		public string Time { get; set; }

		public string Value { get; set; }

		public bool IsManualInput { get; set; }
	}
}
