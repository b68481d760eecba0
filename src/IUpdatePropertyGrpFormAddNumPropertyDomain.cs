/*
 * Adds one num property key, pointing at a number id, to a PropertyGrp.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePropertyGrpFormAddNumPropertyDomain
    {
        void Add(int propertyGrpId, int numPropertyKey, int numberId);
    }
}
