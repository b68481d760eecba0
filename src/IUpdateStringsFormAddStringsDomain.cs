/*
 * Adds a string record from a name and a value; no id is passed.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateStringsFormAddStringsDomain
    {
        void Add(string stringName, string stringValue);
    }
}
