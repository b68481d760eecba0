/*
 * Adds a SareaPrc record pairing one Sarea id with one prc level id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSareaFormAddSareaPrcDomain
    {
        void Add(int sareaId, int prcLevelId);
    }
}
