/*
 * Loads the records for one Sarea id into Source. It exposes two string properties named after its
 * keys.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSareaFormShowSareaPrcDomain
    {
        void LoadDataIntoDataSet(int sareaId);

        DataTable Source { get; }
        string SareaId { get; }
        string PrcLevelId { get; }
    }
}
