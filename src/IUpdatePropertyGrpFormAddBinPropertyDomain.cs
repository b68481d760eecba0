/*
 * Adds one bin property key, pointing at a binary data id, to a PropertyGrp.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePropertyGrpFormAddBinPropertyDomain
    {
        void Add(int propertyGrpId, int binPropertyKey, int binaryDataId);
    }
}
