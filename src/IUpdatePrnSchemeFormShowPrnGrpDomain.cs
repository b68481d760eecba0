/*
 * Loads the non-deleted PrnGrp records into the Source table. It also gives the column names used
 * to read that table: id, name and two PrnScheme membership columns, one "Is" and one "Was".
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrnSchemeFormShowPrnGrpDomain
    {
        void LoadNotDeletedRecords();

        DataTable Source { get; }
        string PrnGrpIdColumnName { get; }
        string PrnGrpNameColumnName { get; }
        string PrnGrpIsInPrnSchemeColumnName { get; }
        string PrnGrpWasInPrnSchemeColumnName { get; }
    }
}
