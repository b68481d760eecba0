/*
 * Exposes Sarea rows for the PrnGrp form as a DataTable and names its id and name columns through
 * properties.
 */
using System.Windows.Forms;

using System.Data;
using System.Data.SqlClient;


namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrnGrpFormShowSareaDomain
    {
        void LoadNotDeletedRecords();
        
        DataTable Source { get;}
        string SareaIdColumnName { get;}
        string SareaNameColumnName { get; }
    }
}
