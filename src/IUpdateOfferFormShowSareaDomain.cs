/*
 * Exposes Sarea rows for the offer form as a DataTable and names its id and name columns through
 * properties.
 */
using System.Windows.Forms;

using System.Data;
using System.Data.SqlClient;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateOfferFormShowSareaDomain
    {
        void LoadNotDeletedData();

        DataTable Source { get;}
        string SareaIdColumnName { get;}
        string SareaNameColumnName { get; }
    }
}
