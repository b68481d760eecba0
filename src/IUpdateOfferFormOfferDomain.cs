/*
 * Combines an offer lookup by name with show, add and modify parts, along with the start, finish
 * and status events.
 */
using System.Windows.Forms;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateOfferFormOfferDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        OfferInfo GetOfferInfo(string offerName);

        /// <summary>
        /// These parts are reached as IShow, IAdd and IModify, whereas forms such as the hall form
        /// use the IShowDomain naming.
        /// </summary>
        IUpdateOfferFormShowOfferDomain IShow { get;}
        IUpdateOfferFormAddOfferDomain IAdd { get; }
        IUpdateOfferFormModifyOfferDomain IModify { get;}
    }
}
