/*
 * Add takes a caller-chosen PropertyGrp id and name; GetLatestPropertyGrpId reports the latest id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePropertyGrpFormAddPropertyGrpDomain
    {
        void Add(int propertyGrpId, string propertyGrpName);
        int GetLatestPropertyGrpId();
    }
}
