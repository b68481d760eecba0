/*
 * Modifies a bin property's binary data id and active flag for one key.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePropertyGrpFormModifyBinPropertyDomain
    {
        void Modify(int propertyGrpId, int binPropertyKey, int binaryDataId, bool recordIsActive);
    }
}
