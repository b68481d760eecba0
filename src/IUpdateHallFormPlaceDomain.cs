/*
 * Follows the same shape as the hall sub-domain, with show and update parts for places and the
 * same three events.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateHallFormPlaceDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        IUpdateHallFormShowPlaceDomain IShowDomain { get;}
        IUpdateHallFormUpdatePlaceDomain IUpdateDomain { get;}
    }
}
