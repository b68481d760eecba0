/*
 * Carries the four shared events. IShowDomain handles loading rows, and IUpdateDomain handles Add
 * and Delete calls taking a PrnGrp id and Art ids.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IPrnGrpFormArtPrnGrpDomain
    {
        event MethodInvoker InterfaceNeedToUpdateSource;
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        IPrnGrpFormShowArtPrnGrpDomain IShowDomain { get;} 
        IPrnGrpFormUpdateArtPrnGrpDomain IUpdateDomain { get;} 
    }
}
