/*
 * Handles Sarea-offer entries for the offer form through show, add and delete parts, with the
 * start, finish and status events. It declares no modify part.
 */
using System.Windows.Forms;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateOfferFormSareaOfferDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        IUpdateOfferFormShowSareaOfferDomain IShow { get;}
        IUpdateOfferFormAddSareaOfferDomain IAdd { get; }
        IUpdateOfferFormDeleteSareaOfferDomain IDelete { get;}
    }
}
