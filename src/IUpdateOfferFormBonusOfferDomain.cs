/*
 * Exposes only a show part for bonus offers, reached as IShow, not IShowDomain, plus the start,
 * finish and status events.
 */
using System.Windows.Forms;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateOfferFormBonusOfferDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        IUpdateOfferFormShowBonusOfferDomain IShow { get;}
    }
}
