using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with DiscOffer source
    /// </summary>
    public interface IChooseOfferFormOfferDomain
    {
        /// <summary>
        /// Handlers of these MethodInvoker events receive no arguments.
        /// </summary>
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;

        event InfoEventHandler NeedToUpdateDBOperationInformation;

        /// <summary>
        /// Takes the same filter string that LoadData in the show domain takes.
        /// </summary>
        int GetNumberOfOfferRecords(string filter);
        IChooseOfferFormShowOfferDomain IShow { get;}
    }
}
