/*
 * Loads the non-deleted PrnScheme records into Source and names its id and name columns.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSareaFormShowPrnSchemeDomain
    {
        void LoadNotDeletedData();

        DataTable Source { get; }
        string PrnSchemeIdColumnName { get; }
        string PrnSchemeNameColumnName { get; }
    }
}
