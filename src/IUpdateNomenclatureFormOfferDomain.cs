/*
 * Declares an offer lookup by id and access to the offer-choosing form's domain.
 */
using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateNomenclatureFormOfferDomain
    {
        OfferInfo GetOfferInfo(int offerId);

        IChooseOfferFormDomain IChooseOfferFormDomain { get;}
    }
}
