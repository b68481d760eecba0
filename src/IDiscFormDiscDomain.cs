/*
 * Contract a form uses for discs: parameterless source-update events, a database-info event, a
 * count of non-deleted sarea client-group records for one disc id, permissions, and separate show,
 * delete and restore parts.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with disc data
    /// </summary>
    public interface IDiscFormDiscDomain
    {
        event MethodInvoker InterfaceNeedToUpdateSource;
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;

        event InfoEventHandler NeedToUpdateDBOperationInformation;
        int GetNumberOfNotDeletedSareaClntGrpRecords(int discId);
        IPermissions IPermissions { get; }

        IDiscFormShowDiscDomain IShow { get; }
        IDiscFormDeleteDiscDomain IDelete { get; }
        IDiscFormRestoreDiscDomain IRestore { get; }

    }
}
