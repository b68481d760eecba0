/*
 * Exposes only a show part for PrnSchemes on the place form, plus the start, finish and status
 * events.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePlaceFormPrnSchemeDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        IUpdatePlaceFormShowPrnSchemeDomain IShowDomain { get; }
    }
}
