/*
 * Adds, modifies or restores a PrnScheme, each from a whole PrnSchemeInfo, and reports the latest
 * PrnScheme id as an int.
 */
using QuaneRen.MP2003.SAManager.Domain;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrnSchemeFormUpdatePrnSchemeDomain
    {
        int GetLatestPrnSchemeId();
        void Add(PrnSchemeInfo prnSchemeInfo);
        void Modify(PrnSchemeInfo prnSchemeInfo);
        void Restore(PrnSchemeInfo prnSchemeInfo);
    }
}
