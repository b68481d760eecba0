/*
 * Loads the non-deleted SArea records into Source and names its id and name columns.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSDeptFormShowSAreaDomain
    {
        void LoadNotDeletedRecords();

        DataTable Source { get; }
        string SareaIdColumnName { get; }
        string SareaNameColumnName { get; }
    }
}
