/*
 * Declares reading the latest PrnGrp id and adding, modifying or restoring a PrnGrp from a
 * PrnGrpInfo.
 */
using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrnGrpFormUpdatePrnGrpDomain
    {
        int GetLatestPrnGrpId();

        void Add(PrnGrpInfo prnGrpInfo);
        void Modify(PrnGrpInfo prnGrpInfo);
        void Restore(PrnGrpInfo prnGrpInfo);
    }
}
