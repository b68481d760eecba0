/*
 * Add takes a caller-chosen profile id and a name; GetLatestPrimaryKey reports the latest key as
 * an int.
 */
using QuaneRen.MP2003.Globals.UserPermission;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSaUserProfileFormAddSaUserProfileDomain
    {
        void Add(int profileId, string name);
        int GetLatestPrimaryKey();
    }
}
