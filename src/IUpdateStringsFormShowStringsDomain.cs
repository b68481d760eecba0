/*
 * Loads one string record by id and exposes it as StringsInfo.
 */
using QuaneRen.MP2003.SAManager.Domain;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateStringsFormShowStringsDomain
    {
        void LoadRecordIntoDataSet(int stringsId);
        StringsInfo Source { get; }
    }
}
