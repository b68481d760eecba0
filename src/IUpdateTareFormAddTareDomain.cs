/*
 * Adds a tare from a whole TareInfo.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateTareFormAddTareDomain
    {
        void Add(TareInfo info);
    }
}
