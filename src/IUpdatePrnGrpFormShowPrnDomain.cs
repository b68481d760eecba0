/*
 * Declares loading Prns into a DataTable whose id, name, PrnIsInPrnGrp and PrnWasInPrnGrp column
 * names are exposed as properties.
 */
using System.Windows.Forms;

using System.Data;
using System.Data.SqlClient;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrnGrpFormShowPrnDomain
    {
        void LoadNotDeletedRecords();

        DataTable Source { get; }
        string PrnIdColumnName { get;}
        string PrnNameColumnName { get;}
        string PrnIsInPrnGrpColumnName { get;}
        string PrnWasInPrnGrpColumnName { get; }
    }
}
