using QuaneRen.MP2003.SAManager.DataAccess;
using QuaneRen.MP2003.SAManager.Domain.Objects;
using QuaneRen.Market.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateOfferFormAddOfferDomain
    {
        int GetLatestPrimaryKey();

        void Add(OfferInfo offerInfo);
    }
}
