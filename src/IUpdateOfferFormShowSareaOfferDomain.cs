/*
 * Declares loading the Sarea-offer rows for one offer id into a DataTable and names its six
 * columns through properties.
 */
using System.Windows.Forms;

using System.Data;
using System.Data.SqlClient;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateOfferFormShowSareaOfferDomain
    {
        void LoadData(int offerId);

        DataTable Source { get;}

        string SareaIdColumnName { get; }
        string OfferIdColumnName { get; }
        /// <summary>
        /// These three columns mirror the three int? ids taken by
        /// IUpdateOfferFormAddSareaOfferDomain.Add.
        /// </summary>
        string DiscOfferIdColumnName { get; }
        string BonusOfferIdColumnName { get; }
        string SaleOfferIdColumnName { get; }
        string DelflagColumnName { get;}
    }
}
