using QuaneRen.MP2003.SAManager.DataAccess;
using QuaneRen.Market.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateNumbersFormAddNumbersDomain
    {
        void Add(string numberName, decimal numberValue);
    }
}
