/*
 * Loads one profile by id and exposes it as SaUserProfileInfo.
 */
using QuaneRen.MP2003.SAManager.Domain;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSaUserProfileFormShowSaUserProfileDomain
    {
        void LoadDataIntoDataSet(int profileId);
        SaUserProfileInfo Source { get; }
    }
}
