/*
 * Gives the form its permissions, show and delete parts, plus events that ask it to refresh the
 * source, mark when a source update starts and finishes, and carry database operation messages.
 */
using QuaneRen.Globals;
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IArtHotKeyFormArtHotKeyDomain
    {
        event MethodInvoker InterfaceNeedToUpdateSource;//флаг, что рабочая часть фасадного уровня должна обновиться
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        IPermissions IPermissions { get; }
        IArtHotKeyFormShowArtHotKeyDomain IShow { get; }
        IArtHotKeyFormDeleteArtHotKeyDomain IDelete { get; }
    }
}
