/*
 * Adds a unit from a short name and a full name; no id is passed.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateUnitFormAddUnitDomain
    {
        void Add(string unitName, string unitFullName);
    }
}
