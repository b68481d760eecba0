using System.Windows.Forms;

using System.Data;
using System.Data.SqlClient;

using QuaneRen.MP2003.SAManager.Domain.Objects;
using QuaneRen.MP2003.SAManager.DataAccess;
using QuaneRen.Market.Globals;
using QuaneRen.Market.DriverAccess;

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
