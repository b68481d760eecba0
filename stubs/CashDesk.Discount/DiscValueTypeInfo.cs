// Stand-in for QuaneRen.MP2003.CashDesk.Discount.DiscParser.DiscValueTypeInfo: a kind of discount value, named by its prefix in the value field ("$", "%", "L", "A").
namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser
{
	public class DiscValueTypeInfo
	{
		public DiscValueTypeInfo(string prefix)
		{
		}
	}
}
