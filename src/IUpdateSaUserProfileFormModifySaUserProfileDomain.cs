/*
 * Modifies the profile with the given id, using the given name.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSaUserProfileFormModifySaUserProfileDomain
    {
        void Modify(int profileId, string profileName);
    }
}
