/*
 * Loads one PrnScheme record by id and exposes it as PrnSchemeInfo.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrnSchemeFormShowPrnSchemeDomain
    {
        void LoadRecordIntoDataSet(int prnSchemeId);
        PrnSchemeInfo Source { get; }
    }
}
