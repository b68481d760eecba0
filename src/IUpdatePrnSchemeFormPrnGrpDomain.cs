/*
 * Exposes only a show part for PrnGrps on the PrnScheme form, plus the start, finish and status
 * events.
 */
using System.Windows.Forms;


namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrnSchemeFormPrnGrpDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        IUpdatePrnSchemeFormShowPrnGrpDomain IShowDomain { get; }
    }
}
