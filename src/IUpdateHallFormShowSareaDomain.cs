/*
 * Exposes Sarea rows as a DataTable and supplies the id and name column names as properties for
 * callers to bind by name.
 */
using System.Windows.Forms;

using System.Data;
using System.Data.SqlClient;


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
