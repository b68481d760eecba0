/*
 * Deletes the SareaPrc record pairing one Sarea id with one prc level id.
 */
using QuaneRen.MP2003.SAManager.Domain;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSareaFormDeleteSareaPrcDomain
    {
        void Delete(int sareaId, int prcLevelId);
    }
}
