/*
 * Loads the non-deleted warehouse records into Source and names its id and name columns.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSareaFormShowWarehouseDomain
    {
        void LoadNotDeletedData();

        DataTable Source { get; }
        string WarehouseIdColumnName { get; }
        string WarehouseNameColumnName { get; }
    }
}
