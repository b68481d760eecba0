/*
 * Declares loading one Prn by id and reading it as a PrnInfo through Source.
 */
using System.Windows.Forms;

using System.Data.SqlClient;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrnFormShowPrnDomain
    {
        void LoadRecordIntoDataSet(int зrnId);

        PrnInfo Source { get;}
    }
}
