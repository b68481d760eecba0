/*
 * Adds, modifies or restores an SDept, each from a whole SDeptInfo.
 */
using QuaneRen.MP2003.SAManager.Domain;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSDeptFormUpdateSDeptDomain
    {
        void Add(SDeptInfo sDeptInfo);
        void Modify(SDeptInfo sDeptInfo);
        void Restore(SDeptInfo sDeptInfo);
    }
}
