/*
 * Declares loading one numbers entry by id and reading it as a NumbersInfo through Source.
 */
using System.Data.SqlClient;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateNumbersFormShowNumbersDomain
    {
        void LoadRecordIntoDataSet(int numberId);

        NumbersInfo Source { get;}
    }
}
