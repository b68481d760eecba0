/*
 * Offers the four shared events, loading through IShowDomain, and Delete by PrnGrp id through
 * IUpdateDomain. IPermissions exposes flags callers can read before deleting.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IPrnGrpFormPrnGrpDomain
    {
        event MethodInvoker InterfaceNeedToUpdateSource;
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        IPrnGrpFormShowPrnGrpDomain IShowDomain { get; }
        IPrnGrpFormUpdatePrnGrpDomain IUpdateDomain { get;} 
        IPermissions IPermissions { get; }
    }
}
