/*
 * Loads the non-deleted records for one PrnScheme id into Source. It also exposes two string
 * properties named after its keys.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrnSchemeFormShowPrnGrpPrnSchemeDomain
    {
        void LoadNotDeletedRecords(int prnSchemeId);

        DataTable Source { get; }
        string PrnSchemeId { get; }
        string PrnGrpId { get; }
    }
}
