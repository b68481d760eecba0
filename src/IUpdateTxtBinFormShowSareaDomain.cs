/*
 * Loads the non-deleted Sarea records into Source. It names the id and name columns and two usage
 * columns, one "IsUsed" and one "WasUsed".
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateTxtBinFormShowSareaDomain
    {
        void LoadNotDeletedRecords();

        DataTable Source { get; }
        string SareaIdColumnName { get; }
        string SareaNameColumnName { get; }
        string SareaIsUsedColumnName { get; }
        string SareaWasUsedColumnName { get; }
    }
}
