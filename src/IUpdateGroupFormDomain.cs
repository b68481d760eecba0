/*
 * Top-level contract for the group form: Save and Clear, a status event, an offer-choosing domain
 * and the group sub-domain.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateGroupFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        void Save();
        void Clear();

        IChooseOfferFormDomain IChooseOfferFormDomain { get;}
        IUpdateGroupFormGroupDomain IGroupDomain { get; }
    }
}
