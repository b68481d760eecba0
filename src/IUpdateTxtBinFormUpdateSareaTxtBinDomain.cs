/*
 * Adds or deletes links between one TxtBin id and a batch of Sarea ids.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateTxtBinFormUpdateSareaTxtBinDomain
    {
        void Add(int txtBinId, int[] sareaIds);
        void Delete(int txtBinId, int[] sareaIds);
    }
}
