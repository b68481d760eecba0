/*
 * Modifies the unit with the given id, setting its name and full name.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateUnitFormModifyUnitDomain
    {
        void Modify(int unitId, string unitName, string unitFullName);
    }
}
