/*
 * Adds one str property key, pointing at a string id, to a PropertyGrp.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePropertyGrpFormAddStrPropertyDomain
    {
        void Add(int propertyGrpId, int strPropertyKey, int stringId);
    }
}
