/*
 * Loads the non-deleted firm records into Source and names its id and name columns.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSareaFormShowFirmDomain
    {
        void LoadNotDeletedData();

        DataTable Source { get; }
        string FirmIdColumnName { get; }
        string FirmNameColumnName { get; }
    }
}
