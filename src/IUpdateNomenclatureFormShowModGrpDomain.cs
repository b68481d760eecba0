/*
 * Exposes ModGrp rows as a DataTable and names its id and name columns through properties for
 * callers to bind by name.
 */
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;


namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateNomenclatureFormShowModGrpDomain
    {
        void LoadNotDeletedData();

        DataTable Source { get;}
        string ModGrpIdColumnName { get;}
        string ModGrpNameColumnName { get; }
    }
}
