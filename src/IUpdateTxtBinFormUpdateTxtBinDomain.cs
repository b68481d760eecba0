/*
 * Adds, modifies or restores a TxtBin from a whole TxtBinInfo, and reports the latest TxtBin id.
 */
using QuaneRen.MP2003.SAManager.Domain;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateTxtBinFormUpdateTxtBinDomain
    {
        int GetLatestTxtBinId();
        void Add(TxtBinInfo txtBinInfo);
        void Modify(TxtBinInfo txtBinInfo);
        void Restore(TxtBinInfo txtBinInfo);
    }
}
