using QuaneRen.MP2003.SAManager.DataAccess;
using QuaneRen.MP2003.SAManager.Domain.Objects;
using QuaneRen.Market.Globals;
using QuaneRen.Market.DriverAccess;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateModGrpFormUpdateModGrpDomain
    {
        void Add(string modGrpName);
        void Modify(int modGrpId, string modGrpName);
        void Restore(int modGrpId, string modGrpName);
    }
}
