/*
 * Groups the tare parts of its form: show, add and modify, plus a TareInfo lookup by tare name.
 * Events cover the start and finish of source updating and database operation info.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateTareFormTareDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        TareInfo GetTareInfo(string tareName);

        IUpdateTareFormShowTareDomain IShowDomain { get; }
        IUpdateTareFormAddTareDomain IAddDomain { get; }
        IUpdateTareFormModifyTareDomain IModifyDomain { get; }
    }
}
