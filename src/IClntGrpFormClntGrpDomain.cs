/*
 * Contract a form uses for client groups: source-update and database-info events, permissions, a
 * count of non-deleted client records in one group, and show and delete parts, with no restore
 * part.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with clntGrp source
    /// </summary>
    public interface IClntGrpFormClntGrpDomain
    {
        event MethodInvoker InterfaceNeedToUpdateSource;
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;

        event InfoEventHandler NeedToUpdateDBOperationInformation;
        IPermissions IPermissions { get;}
        int GetNumberNotDeletedClntRecords(int clntGrpId);

        IClntGrpFormShowClntGrpDomain IShowDomain { get;}
        IClntGrpFormDeleteClntGrpDomain IDeleteDomain { get; }

    }
}
