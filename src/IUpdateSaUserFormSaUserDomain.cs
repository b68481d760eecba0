/*
 * Groups the SaUser parts of its form: show, add, modify and restore. It offers two SaUserInfo
 * lookups, one by name and one by password. Events cover the start and finish of source updating
 * and database info.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSaUserFormSaUserDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        SaUserInfo GetSaUserInfoBySaUserName(string saUserName);
        SaUserInfo GetSaUserInfoBySaUserPassword(string saUserPassword);

        IUpdateSaUserFormShowSaUserDomain IShow { get; }
        IUpdateSaUserFormAddSaUserDomain IAdd { get; }
        IUpdateSaUserFormModifySaUserDomain IModify { get; }
        IUpdateSaUserFormRestoreSaUserDomain IRestore { get; }

    }
}
