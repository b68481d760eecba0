using System.Windows.Forms;

using System.Data.SqlClient;

using QuaneRen.MP2003.SAManager.Domain.Objects;
using QuaneRen.MP2003.SAManager.DataAccess;
using QuaneRen.Market.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrnFormShowPrnDomain
    {
        void LoadRecordIntoDataSet(int зrnId);

        PrnInfo Source { get;}
    }
}
