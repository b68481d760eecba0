/*
 * Contract a form uses for discount offers: parameterless source-update events, a database-info
 * event, a count of non-deleted sarea offer records for one offer id, permissions, and separate
 * show, delete and restore parts keyed by that id.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with discOffer data
    /// </summary>
    public interface IDiscOfferFormDiscOfferDomain
    {
        event MethodInvoker InterfaceNeedToUpdateSource;
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;

        event InfoEventHandler NeedToUpdateDBOperationInformation;
        int GetNumberOfNotDeletedSareaOfferRecords(int discOfferId);
        IPermissions IPermissions { get; }

        IDiscOfferFormShowDiscOfferDomain IShow { get; }
        IDiscOfferFormDeleteDiscOfferDomain IDelete { get; }
        IDiscOfferFormRestoreDiscOfferDomain IRestore { get; }

    }
}
