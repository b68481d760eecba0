using System.Windows.Forms;

using System.Data;
using System.Data.SqlClient;

using QuaneRen.MP2003.SAManager.DataAccess;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateHallFormShowSareaDomain
    {
        void LoadNotDeletedData();

        DataTable Source { get; }
        string SareaIdColumnName { get; }
        string SareaNameColumnName { get; }
    }
}
