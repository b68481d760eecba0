/*
 * Declares adding a Sarea-offer entry. The disc, bonus and sale offer ids are int?, so each may be
 * passed as null.
 */
using System.Data.SqlClient;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateOfferFormAddSareaOfferDomain
    {
        void Add(int sareaId, int offerId, int? discOfferId, int? bonusOfferId, int? saleOfferId);
    }

}
