/*
 * Exposes only a show part for sale offers, reached as IShow, plus the start, finish and status
 * events.
 */
using System.Windows.Forms;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateOfferFormSaleOfferDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        IUpdateOfferFormShowSaleOfferDomain IShow { get;}
    }
}
