using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides get-procedure for set of barc
    /// </summary>
    public interface IBarcFormShowBarcDomain
    {
        /// <summary>
        /// Deleted and not-deleted barcs load through separate calls that take no row limit.
        /// </summary>
        void LoadNotDeletedData();
        void LoadDeletedData();
        bool UpdateSource();
        DataTable Source { get;}
        string BarcIdColumnName { get;}
        string BarcNameColumnName { get;}
        string BarcMaskColumnName { get;}
    }
}
