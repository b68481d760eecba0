/*
 * Loads one unit record by id and exposes it as UnitInfo.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateUnitFormShowUnitDomain
    {
        void LoadRecordIntoDataSet(int unitId);
        UnitInfo Source { get; }
    }
}
