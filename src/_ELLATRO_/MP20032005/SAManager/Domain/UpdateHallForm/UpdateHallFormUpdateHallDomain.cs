using System.Data.SqlClient;

using QuaneRen.MP2003.SAManager.DataAccess;
using QuaneRen.MP2003.SAManager.Domain.Objects;
using QuaneRen.Market.DriverAccess;
using QuaneRen.Market.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateHallFormUpdateHallDomain
    {
        int GetLatestHallId();
        void Add(HallInfo hallInfo);
        void Modify(HallInfo hallInfo);
        void Restore(HallInfo hallInfo);
    }
}
