/*
 * Top-level contract for the offer form: Save and Clear, a status event, and six sub-domains.
 * These cover the offer, its Sarea entries, Sareas, and the disc, bonus and sale offers.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateOfferFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        void Save();
        void Clear();

        IUpdateOfferFormOfferDomain IOffer { get;}
        IUpdateOfferFormSareaOfferDomain ISareaOffer { get;}
        IUpdateOfferFormSareaDomain ISarea { get;}
        IUpdateOfferFormDiscOfferDomain IDiscOffer { get;}
        IUpdateOfferFormBonusOfferDomain IBonusOffer { get;}
        IUpdateOfferFormSaleOfferDomain ISaleOffer { get;}

    }
}
