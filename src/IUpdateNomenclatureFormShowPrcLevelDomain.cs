/*
 * Exposes PrcLevel rows as a DataTable and names its id and name columns through properties for
 * callers to bind by name.
 */
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;


namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateNomenclatureFormShowPrcLevelDomain
    {
        void LoadNotDeletedData();

        DataTable Source { get;}
        string PrcLevelPrcLevelIdColumnName { get;}
        string PrcLevelPrcLevelNameColumnName { get; }
    }
}
