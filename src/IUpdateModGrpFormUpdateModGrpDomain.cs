/*
 * Unlike the hall and group contracts, these calls take plain id and name values, not an info
 * object.
 */
using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateModGrpFormUpdateModGrpDomain
    {
        void Add(string modGrpName);
        void Modify(int modGrpId, string modGrpName);
        void Restore(int modGrpId, string modGrpName);
    }
}
