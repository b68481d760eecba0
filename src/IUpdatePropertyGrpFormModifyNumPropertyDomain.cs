/*
 * Modifies a num property's number id and active flag for one key.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePropertyGrpFormModifyNumPropertyDomain
    {
        void Modify(int propertyGrpId, int numPropertyKey, int numberId, bool recordIsActive);
    }
}
