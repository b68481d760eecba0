using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides get-procedure for set of extra barcodes
    /// </summary>
    public interface IExBarcFormShowExBarcDomain
    {
        /// <summary>
        /// Returns a view for one pack id; there is no Source property or load method, so the
        /// caller keeps the returned view.
        /// </summary>
        DataView GetExBarcSource( int packId);
        string ExBarcBodyColumnName { get; }
        string ExBarcIdColumnName { get;}
    }
}
