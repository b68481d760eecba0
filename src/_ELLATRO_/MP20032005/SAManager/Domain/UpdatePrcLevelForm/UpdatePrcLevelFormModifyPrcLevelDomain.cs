using System.Data.SqlClient;

using QuaneRen.MP2003.SAManager.DataAccess;
using QuaneRen.Market.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrcLevelFormModifyPrcLevelDomain
    {
        void Modify(int prcLevelId, string prcLevelName, int prcLevelKey);
    }
}
