
/*
 * Declares adding a PrcLevel from a name and an int key.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrcLevelFormAddPrcLevelDomain
    {
        void Add(string prcLevelName, int prcLevelKey);
    }
}
