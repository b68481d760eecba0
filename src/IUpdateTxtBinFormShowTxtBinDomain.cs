/*
 * Loads one TxtBin record by id and exposes it as TxtBinInfo.
 */
using QuaneRen.MP2003.SAManager.Domain;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateTxtBinFormShowTxtBinDomain
    {
        void LoadRecordIntoDataSet(int txtBinId);
        TxtBinInfo Source { get; }
    }
}
