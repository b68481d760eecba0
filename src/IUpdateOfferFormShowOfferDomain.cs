/*
 * Declares loading one offer by id and exposing it as a single DataRow. Each of its nine columns
 * is named through a property so callers can read fields by name.
 */
using System.Windows.Forms;

using System.Data.SqlClient;
using System.Data;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateOfferFormShowOfferDomain
    {
        void LoadData(int offerId);
        
        /// <summary>
        /// The DataRow indexer returns object, so values need casting, and a database null arrives
        /// as DBNull.Value.
        /// </summary>
        DataRow Source { get; }
        string OfferIdColumnName { get; }
        string OfferNameColumnName { get; }
        string OfferAutoAssignColumnName { get; }
        string OfferManualColumnName { get; }
        string DiscOfferIdColumnName { get; }
        string BonusOfferIdColumnName { get; }
        string SaleOfferIdColumnName { get; }
        string OfferCodeColumnName { get; }
        string DelflagColumnName { get; }
    }
}
