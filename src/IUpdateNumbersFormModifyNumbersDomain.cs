/*
 * Declares changing an existing numbers entry, chosen by int id, to a new name and decimal value.
 */
using System.Data.SqlClient;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateNumbersFormModifyNumbersDomain
    {
        void Modify(int numberId, string numberName, decimal numberValue);
    }
}
