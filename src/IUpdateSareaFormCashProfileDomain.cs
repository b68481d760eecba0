/*
 * The CashProfile part of the Sarea form has only a show part, plus events for source updating and
 * database info.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSareaFormCashProfileDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        IUpdateSareaFormShowCashProfileDomain IShowDomain { get; }
    }
}
