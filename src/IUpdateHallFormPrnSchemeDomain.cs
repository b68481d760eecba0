/*
 * Exposes only a show part for PrnScheme data and declares no update member, plus the start,
 * finish and status events.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateHallFormPrnSchemeDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        IUpdateHallFormShowPrnSchemeDomain IShowDomain { get;}
    }
}
