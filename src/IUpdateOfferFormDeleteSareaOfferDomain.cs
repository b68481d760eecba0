/*
 * Declares deleting the Sarea-offer entry keyed by a Sarea id and an offer id.
 */
using System.Data.SqlClient;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateOfferFormDeleteSareaOfferDomain
    {
        void Delete(int sareaId, int offerId);
    }
}
