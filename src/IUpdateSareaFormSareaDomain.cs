/*
 * Groups the Sarea parts of its form: show, add, modify and restore, plus a SareaInfo lookup by
 * name. Events cover the start and finish of source updating and database operation info.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSareaFormSareaDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        SareaInfo GetSareaInfo(string sareaName);

        IUpdateSareaFormShowSareaDomain IShowDomain { get; }
        IUpdateSareaFormAddSareaDomain IAddDomain { get; }
        IUpdateSareaFormModifySareaDomain IModifyDomain { get; }
        IUpdateSareaFormRestoreSareaDomain IRestoreDomain { get; }
    }
}
