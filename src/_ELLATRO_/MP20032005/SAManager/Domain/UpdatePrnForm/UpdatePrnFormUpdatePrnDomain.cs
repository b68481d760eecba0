using System.Data.SqlClient;

using QuaneRen.MP2003.SAManager.Domain.Objects;
using QuaneRen.MP2003.SAManager.DataAccess;
using QuaneRen.Market.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrnFormUpdatePrnDomain
    {
        void Add(PrnInfo prnInfo);
        void Modify(PrnInfo prnInfo);
        void Restore(PrnInfo prnInfo);
    }
}
