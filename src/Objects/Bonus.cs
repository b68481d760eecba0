/*
 * Bonus discount kind that hands its DiscountDBData to BaseDiscount and adds nothing of its own.
 */
using QuaneRen.MP2003.CashDesk.Discount.DiscParser;
using QuaneRen.MP2003.SAManager.Domain.BaseFunctionality;

namespace QuaneRen.MP2003.SAManager.Domain.Objects
{
	public class Bonus : BaseDiscount
	{
		public Bonus(DiscountDBData discData)
			: base(discData)
		{
		}
	}
}
