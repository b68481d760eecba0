using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides get-procedure for set of cashierGrp
    /// </summary>
    public interface ICashierGrpFormShowCashierGrpDomain
    {
        /// <summary>
        /// Deleted and not-deleted groups load through separate calls that take no row limit.
        /// </summary>
        void LoadNotDeletedData();
        void LoadDeletedData();
        bool UpdateSource();
        DataTable Source { get;}
        string CashierGrpIdColumnName { get;}
        string CashierGrpNameColumnName { get; }
        string CashierGrpDisabledColumnName{ get;}

    }
}
