/*
 * Declares reading the latest primary key as an int and adding an offer from an OfferInfo.
 */
using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateOfferFormAddOfferDomain
    {
        int GetLatestPrimaryKey();

        void Add(OfferInfo offerInfo);
    }
}
