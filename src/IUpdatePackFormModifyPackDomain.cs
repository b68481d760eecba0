/*
 * Takes the same arguments as IUpdatePackFormAddPackDomain.Add, so a pack and its price data for
 * one PrcLevel change in a single call.
 */
using System.Data.SqlClient;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePackFormModifyPackDomain
    {
        void Modify(PackInfo packInfo, int prcLevelId, decimal packMinPrice, decimal packBonusMinPrice, decimal packPrice, int? trfSchemeId, decimal? packExtMinPrice);
    }
}
