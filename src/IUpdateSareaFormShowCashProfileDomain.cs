/*
 * Loads the non-deleted CashProfile records into Source and names its id and name columns.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSareaFormShowCashProfileDomain
    {
        void LoadNotDeletedData();

        DataTable Source { get; }
        string CashProfileIdColumnName { get; }
        string CashProfileNameColumnName { get; }
    }
}
