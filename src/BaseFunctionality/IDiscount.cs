/*
 * Declares what a discount exposes: an editable name, plus a read-only parser, a list of value
 * types and a manual-input flag.
 */
namespace QuaneRen.MP2003.SAManager.Domain.BaseFunctionality
{
    public interface IDiscount
    {
        string Name { get; set; }
        QuaneRen.MP2003.CashDesk.Discount.DiscParser.DiscountParser DiscountParser { get; }
        QuaneRen.MP2003.CashDesk.Discount.DiscParser.DiscValueTypeInfo[] ValueTypes { get; }
        bool ShowManualInput { get; }
    }
}
