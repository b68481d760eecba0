/*
 * Modifies the PropertyGrp with the given id, using the given name.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePropertyGrpFormModifyPropertyGrpDomain
    {
        void Modify(int propertyGrpId, string propertyGrpName);
    }
}
