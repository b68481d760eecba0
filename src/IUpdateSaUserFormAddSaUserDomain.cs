/*
 * Adds a SaUser with a profile id, name, password and two flags; no SaUser id is passed.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSaUserFormAddSaUserDomain
    {
        void Add(int saUserProfileId, string saUserName, string saUserPassword, bool saUserDisabled, bool userSareaControl);
    }
}
