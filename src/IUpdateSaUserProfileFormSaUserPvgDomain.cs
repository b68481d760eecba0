/*
 * The Pvg part of the profile form offers show and update parts. It raises
 * InterfaceNeedToUpdateSource, the start and finish of source updating, and database operation
 * info.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSaUserProfileFormSaUserPvgDomain
    {
        event MethodInvoker InterfaceNeedToUpdateSource;
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        IUpdateSaUserProfileFormShowSaUserPvgDomain IShow { get; }
        IUpdateSaUserProfileFormUpdateSaUserPvgDomain IUpdate { get; }
    }
}
