/*
 * Groups the SDept parts of its form: show and update, plus an SDeptInfo lookup by name. Events
 * cover the start and finish of source updating and database info.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSDeptFormSDeptDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        SDeptInfo GetSDeptInfo(string sDeptName);

        IUpdateSDeptFormShowSDeptDomain IShowDomain { get; }
        IUpdateSDeptFormUpdateSDeptDomain IUpdateDomain { get; }
    }
}
