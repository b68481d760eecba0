using System.Windows.Forms;

using System.Data.SqlClient;

using QuaneRen.MP2003.SAManager.DataAccess;
using QuaneRen.MP2003.SAManager.Domain.Objects;
using QuaneRen.Market.DriverAccess;
using QuaneRen.Market.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateGroupFormShowGroupDomain
    {
        void LoadRecordIntoDataSet(int groupId);
        GroupInfo Source { get;}

    }
}
