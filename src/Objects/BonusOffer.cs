/*
 * BonusOffer discount kind that hands its DiscountDBData to BaseDiscount and adds no members.
 */
using QuaneRen.MP2003.CashDesk.Discount.DiscParser;
using QuaneRen.MP2003.SAManager.Domain.BaseFunctionality;

namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class BonusOffer : BaseDiscount
	{
		public BonusOffer(DiscountDBData discData)
			: base(discData)
		{
		}
	}
}
