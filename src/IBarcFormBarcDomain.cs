/*
 * Contract a form uses for barcs: parameterless events around source updates, a database-info
 * event, permissions, a count of non-deleted pack records for one barc id, and separate show,
 * delete and restore parts.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with barc source
    /// </summary>
    public interface IBarcFormBarcDomain
    {
        event MethodInvoker InterfaceNeedToUpdateSource;
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;

        event InfoEventHandler NeedToUpdateDBOperationInformation;
        IPermissions IPermissions { get; }
        int GetNumberNotDeletedPackRecords(int barcId);
        IBarcFormShowBarcDomain IShow { get; }
        IBarcFormDeleteBarcDomain IDelete { get; }
        IBarcFormRestoreBarcDomain IRestore { get; }

    }
}
