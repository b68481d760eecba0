/*
 * Contract a form uses for DCards: source-update and database-info events, a filtered record
 * count, permissions, and show and delete parts; the delete part takes a string card id.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Provides work with DCard data
    /// </summary>
    public interface IDCardFormDCardDomain
    {
        event MethodInvoker InterfaceNeedToUpdateSource;
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;

        event InfoEventHandler NeedToUpdateDBOperationInformation;
        int GetNumberOfDCardRecords(string filter);
        IPermissions IPermissions { get;}

        IDCardFormShowDCardDomain IShow { get;}
        IDCardFormDeletDCardDomain IDelete { get; }

    }
}
