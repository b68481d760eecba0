/*
 * Contract a form uses for art hot key sets: parameterless events around source updates, an info
 * event for database operations, permissions, a count of non-deleted art hot key records per set,
 * and separate show, delete and restore parts.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with art hot key set
    /// </summary>
    public interface IArtHotKeySetFormArtHotKeySetDomain
    {


        event MethodInvoker InterfaceNeedToUpdateSource;
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;

        event InfoEventHandler NeedToUpdateDBOperationInformation;
        IPermissions IPermissions { get; }
        int GetNumberNotDeletedArtHotKeyRecords(int artHotKeySetId);
        IArtHotKeySetFormShowArtHotKeySetDomain IShow { get; }
        IArtHotKeySetFormDeleteArtHotKeySetDomain IDelete { get; }
        IArtHotKeySetFormRestoreArtHotKeySetDomain IRestore { get; }

    }
}
