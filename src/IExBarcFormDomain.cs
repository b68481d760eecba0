/*
 * Groups the extra-barcode part with its update part.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IExBarcFormDomain
    {
        IExBarcFormExBarcDomain IExBarcDomain { get; }
        IUpdateExBarcFormDomain IUpdateExBarcFormDomain { get; }
    }
}
