/*
 * Declares loading one PrcLevel by id and exposing it as a PrcLevelInfo, along with id, name and
 * key column names.
 */
using System.Windows.Forms;

using System.Data.SqlClient;


namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrcLevelFormShowPrcLevelDomain
    {
        void LoadDataIntoDataSet(int зrcLevelId);
        
        PrcLevelInfo Source { get;}
        string PrcLevelIdColumnName { get;}
        string PrcLevelNameColumnName { get;}
        string PrcLevelKeyColumnName { get; }
    }
}
