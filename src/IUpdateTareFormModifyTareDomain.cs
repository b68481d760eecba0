/*
 * Modifies a tare from a whole TareInfo.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateTareFormModifyTareDomain
    {
        void Modify(TareInfo info);
    }
}
