/*
 * Modifies the string with the given id, setting its name and value.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateStringsFormModifyStringsDomain
    {
        void Modify(int stringId, string stringName, string stringValue);
    }
}
