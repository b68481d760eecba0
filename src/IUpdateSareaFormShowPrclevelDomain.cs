/*
 * Loads the non-deleted Prclevel records into Source. It names the columns for id, name, a default
 * mark, and two SareaPrc membership columns, one "Was" and one "Is".
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSareaFormShowPrclevelDomain
    {
        void LoadNotDeletedData();

        DataTable Source { get; }
        string PrclevelIdColumnName { get; }
        string PrclevelNameColumnName { get; }
        string DefaultColumnName { get; }
        string WasInSareaPrcColumnName { get; }
        string IsInSareaPrcColumnName { get; }
    }
}
