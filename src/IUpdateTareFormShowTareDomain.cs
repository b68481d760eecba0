/*
 * Loads one tare record by id and exposes it as TareInfo.
 */
using QuaneRen.MP2003.SAManager.Domain;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateTareFormShowTareDomain
    {
        void LoadRecordIntoDataSet(int tareId);
        TareInfo Source { get; }
    }
}
