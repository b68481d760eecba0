/*
 * Declares loading bonus offers into a DataTable, with the id and name column names exposed as
 * properties.
 */
using System.Windows.Forms;

using System.Data.SqlClient;
using System.Data;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateOfferFormShowBonusOfferDomain
    {
        /// <summary>
        /// Unlike the Sarea load, this load takes an int count argument.
        /// </summary>
        void LoadNotDeletedData(int count);
        DataTable Source { get; }
        string BonusOfferIdColumnName { get; }
        string BonusOfferNameColumnName { get; }

    }
}
