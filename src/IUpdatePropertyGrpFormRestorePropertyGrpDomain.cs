/*
 * Restores a PropertyGrp, given both its id and its name.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePropertyGrpFormRestorePropertyGrpDomain
    {
        void Restore(int propertyGrpId, string propertyGrpName);
    }
}
