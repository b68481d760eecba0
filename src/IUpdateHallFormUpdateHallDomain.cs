/*
 * Declares adding, modifying and restoring a hall, each from a HallInfo, plus reading the latest
 * hall id as an int.
 */
using System.Data.SqlClient;

using QuaneRen.MP2003.SAManager.Domain.Objects;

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
