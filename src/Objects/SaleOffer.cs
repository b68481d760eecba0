/*
 * SaleOffer discount kind that passes its DiscountDBData to BaseDiscount and adds no members.
 */
using QuaneRen.MP2003.CashDesk.Discount.DiscParser;
using QuaneRen.MP2003.SAManager.Domain.BaseFunctionality;

namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class SaleOffer : BaseDiscount
	{
		public SaleOffer(DiscountDBData discData)
			: base(discData)
		{
		}
	}
}
