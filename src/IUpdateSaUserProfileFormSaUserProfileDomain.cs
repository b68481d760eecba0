/*
 * Groups the profile parts of its form: show, add and modify, plus a SaUserProfileInfo lookup by
 * name. Beside the events for the start and finish of source updating and for database info,
 * InterfaceNeedToUpdateSource is a separate signal asking for a source refresh.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSaUserProfileFormSaUserProfileDomain
    {
        event MethodInvoker InterfaceNeedToUpdateSource;
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        SaUserProfileInfo GetSaUserProfileInfo(string saUserProfileName);

        IUpdateSaUserProfileFormShowSaUserProfileDomain IShow { get; }
        IUpdateSaUserProfileFormAddSaUserProfileDomain IAdd { get; }
        IUpdateSaUserProfileFormModifySaUserProfileDomain IModify { get; }
    }
}
