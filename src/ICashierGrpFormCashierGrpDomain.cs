/*
 * Contract a form uses for cashier groups: parameterless source-update events, a database-info
 * event, a count of non-deleted cashier records in one group, permissions, and separate show,
 * delete and restore parts keyed by group id.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with cashierGrp source
    /// </summary>
    public interface ICashierGrpFormCashierGrpDomain
    {
        event MethodInvoker InterfaceNeedToUpdateSource;
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;

        event InfoEventHandler NeedToUpdateDBOperationInformation;
        int GetNumberNotDeletedCashierRecords(int cashierGrpId);
        IPermissions IPermissions { get; }

        ICashierGrpFormShowCashierGrpDomain IShowDomain { get;}
        ICashierGrpFormDeleteCashierGrpDomain IDeleteDomain { get; }
        ICashierGrpFormRestoreCashierGrpDomain IRestoreDomain { get; }

    }
}
