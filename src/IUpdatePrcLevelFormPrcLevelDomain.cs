/*
 * Groups show, add and modify parts for PrcLevels with start, finish and status events. It
 * declares no lookup by name and no restore part.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrcLevelFormPrcLevelDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        IUpdatePrcLevelFormShowPrcLevelDomain IShowDomain { get;}
        IUpdatePrcLevelFormAddPrcLevelDomain IAddDomain { get; }
        IUpdatePrcLevelFormModifyPrcLevelDomain IModifyDomain { get; }
    }
}
