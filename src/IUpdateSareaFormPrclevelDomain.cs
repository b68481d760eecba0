/*
 * The Prclevel part of the Sarea form has only a show part. Besides the events for source updating
 * and database info, it raises InterfaceNeedToUpdateSource to ask for a refresh.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSareaFormPrclevelDomain
    {
        event MethodInvoker InterfaceNeedToUpdateSource;
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        IUpdateSareaFormShowPrclevelDomain IShowDomain { get; }
    }
}
