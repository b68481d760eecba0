/*
 * Exposes only a show part for Prns on the PrnGrp form, plus the start, finish and status events.
 */
using System.Windows.Forms;


namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrnGrpFormPrnDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        IUpdatePrnGrpFormShowPrnDomain IShowDomain { get; }
    }
}
