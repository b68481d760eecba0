/*
 * Provides show and update parts for PrnPrnGrp entries, plus the start, finish and status events.
 */
using System.Windows.Forms;


namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrnGrpFormPrnPrnGrpDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        IUpdatePrnGrpFormShowPrnPrnGrpDomain IShowDomain { get; }
        IUpdatePrnGrpFormUpdatePrnPrnGrpDomain IUpdateDomain { get;}
    }
}
