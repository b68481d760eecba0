using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides get-procedure for set of disc
    /// </summary>
    public interface IDiscFormShowDiscDomain
    {
        /// <summary>
        /// The overdue flag comes before the quantity, the reverse of the client group loads;
        /// swapped arguments do not compile.
        /// </summary>
        void LoadNotDeletedData(bool showOverdueRecords, int quantity);
        void LoadDeletedData(bool showOverdueRecords, int quantity);

        bool UpdateSource();
        /// <summary>
        /// This is a DataView, so a Sort or RowFilter set on it leaves the underlying table's rows
        /// unchanged.
        /// </summary>
        DataView Source { get;}
        string DiscIdColumnName { get; }
        string DiscNameColumnName { get; }
        string DiscTimeColumnName{ get; }
        string DiscDateColumnName{ get; }
    }
}
