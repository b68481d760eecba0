/*
 * Modifies a str property's string id and active flag for one key.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePropertyGrpFormModifyStrPropertyDomain
    {
        void Modify(int propertyGrpId, int strPropertyKey, int stringId, bool recordIsActive);
    }
}
