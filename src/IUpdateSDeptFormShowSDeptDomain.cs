/*
 * Loads one SDept record by id and exposes it as SDeptInfo.
 */
using QuaneRen.MP2003.SAManager.Domain;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSDeptFormShowSDeptDomain
    {
        void LoadRecordIntoDataSet(int sDeptId);
        SDeptInfo Source { get; }
    }
}
