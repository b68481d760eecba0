/*
 * Declares loading the PrnPrnGrp rows of one PrnGrp id into a DataTable. PrnId and PrnGrpId are
 * string properties, not ints.
 */
using System.Windows.Forms;

using System.Data;
using System.Data.SqlClient;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrnGrpFormShowPrnPrnGrpDomain
    {
        void LoadNotDeletedRecords(int prnGrpId);

        DataTable Source { get; }
        string PrnId { get;}
        string PrnGrpId { get; }
    }
}
