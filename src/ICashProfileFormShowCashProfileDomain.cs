using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides get-procedure for set of cashProfile
    /// </summary>
    public interface ICashProfileFormShowCashProfileDomain
    {
        /// <summary>
        /// Deleted and not-deleted profiles load through separate calls that take no row limit.
        /// </summary>
        void LoadNotDeletedData();
        void LoadDeletedData();
        bool UpdateSource();
        DataTable Source { get;}

        string CashProfileIdColumnName{ get;}
        string CashProfileNameColumnName{get;}

    }
}
