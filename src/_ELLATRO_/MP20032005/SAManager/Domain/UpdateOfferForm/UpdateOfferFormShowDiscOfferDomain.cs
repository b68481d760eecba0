using System.Windows.Forms;

using System.Data;
using System.Data.SqlClient;

using QuaneRen.MP2003.SAManager.Domain.Objects;
using QuaneRen.MP2003.SAManager.DataAccess;
using QuaneRen.Market.Globals;
using QuaneRen.Market.DriverAccess;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateOfferFormShowDiscOfferDomain
    {
        void LoadNotDeletedData(int count);
        DataTable Source { get; }
        string DiscOfferIdColumnName { get; }
        string DiscOfferNameColumnName { get; }
    }
}
