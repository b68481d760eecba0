/*
 * Provides only a show part for Sareas. Its events are declared in a different order from its
 * siblings, which changes nothing for implementers.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrnGrpFormSareaDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;

        IUpdatePrnGrpFormShowSareaDomain IShowDomain { get; }
    }
}
