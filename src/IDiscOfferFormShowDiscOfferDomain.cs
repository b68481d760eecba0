using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides get-procedure for set of discOffer
    /// </summary>
    public interface IDiscOfferFormShowDiscOfferDomain
    {
        /// <summary>
        /// The overdue flag comes before the quantity; swapped arguments do not compile, because
        /// bool and int do not convert.
        /// </summary>
        void LoadNotDeletedData(bool showOverdueRecords, int quantity);
        void LoadDeletedData(bool showOverdueRecords, int quantity);
        bool UpdateSource();
        /// <summary>
        /// This is a DataView, so a Sort or RowFilter set on it leaves the underlying table's rows
        /// unchanged.
        /// </summary>
        DataView Source { get;}
        string DiscOfferIdColumnName { get; }
        string DiscOfferNameColumnName { get; }
        string DiscOfferTimeColumnName{ get; }
        string DiscOfferDateColumnName{ get; }
    }
}
