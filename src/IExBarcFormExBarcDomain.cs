/*
 * Exposes show and delete parts for extra barcodes, with no events.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IExBarcFormExBarcDomain
    {
        IExBarcFormShowExBarcDomain IShow { get; }
        IExBarcFormDeleteExBarcDomain IDelete { get; }
    }
}
