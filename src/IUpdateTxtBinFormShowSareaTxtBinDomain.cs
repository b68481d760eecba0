/*
 * Loads the non-deleted records for one TxtBin id into Source. It exposes two string properties
 * named after its keys.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateTxtBinFormShowSareaTxtBinDomain
    {
        void LoadNotDeletedRecords(int txtBinId);
        
        DataTable Source { get; }
        string SareaId { get; }
        string TxtBinId { get; }
    }
}
