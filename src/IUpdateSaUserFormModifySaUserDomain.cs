/*
 * Modifies the SaUser with the given id, passing its profile id, name, password and both flags.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSaUserFormModifySaUserDomain
    {
        void Modify(int saUserId, int saUserProfileId, string saUserName, string saUserPassword, bool saUserDisabled, bool userSareaControl);
    }
}
