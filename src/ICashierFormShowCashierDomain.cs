using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides get-procedure for set of cashier
    /// </summary>
    public interface ICashierFormShowCashierDomain
    {
        /// <summary>
        /// Deleted and not-deleted cashiers load through separate calls that take no row limit.
        /// </summary>
        void LoadNotDeletedData();
        void LoadDeletedData();
        bool UpdateSource();
        DataTable Source { get;}
        string CashierIdColumnName { get;}
        string CashierNameColumnName { get;}
        string CashierGrpNameColumnName{get;}
        string CashierDisabledColumnName{get;}
    }
}
