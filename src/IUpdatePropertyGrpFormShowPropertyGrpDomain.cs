/*
 * Loads one PropertyGrp by id and exposes it as PropertyGrpInfo.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePropertyGrpFormShowPropertyGrpDomain
    {
        void LoadRecordIntoDataSet(int propertyGrpId);
        PropertyGrpInfo Source { get; }
    }
}
