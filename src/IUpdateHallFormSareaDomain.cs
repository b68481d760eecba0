/*
 * Exposes only a show part for Sarea data and declares no update member, plus the start, finish
 * and status events.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateHallFormSareaDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        IUpdateHallFormShowSareaDomain IShowDomain { get;}
    }
}
