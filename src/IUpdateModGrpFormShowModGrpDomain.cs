/*
 * Declares loading one ModGrp by id and reading it back as a ModGrpInfo through Source.
 */
using System.Windows.Forms;

using System.Data.SqlClient;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateModGrpFormShowModGrpDomain
    {
        void LoadRecordIntoDataSet(int modGrpId);

        ModGrpInfo Source { get;}
    }
}
