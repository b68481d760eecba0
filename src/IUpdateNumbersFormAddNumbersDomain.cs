
/*
 * Declares adding a numbers entry from a name and a decimal value.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateNumbersFormAddNumbersDomain
    {
        void Add(string numberName, decimal numberValue);
    }
}
