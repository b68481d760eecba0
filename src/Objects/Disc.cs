/*
 * Discount kind built from DiscountDBData by BaseDiscount. It overrides ShowManualInput to always
 * return true.
 */
using QuaneRen.MP2003.CashDesk.Discount.DiscParser;
using QuaneRen.MP2003.SAManager.Domain.BaseFunctionality;

namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class Disc : BaseDiscount
	{
		public Disc(DiscountDBData discData)
			: base(discData)
		{
		}

		public override bool ShowManualInput
		{
			get { return true; }
		}
	}
}
