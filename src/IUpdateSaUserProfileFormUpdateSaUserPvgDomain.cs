/*
 * Updates a profile's Pvg entries from a list that pairs each PermissionObject with a Permission.
 */
using System.Collections.Generic;
using QuaneRen.MP2003.Globals.UserPermission;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSaUserProfileFormUpdateSaUserPvgDomain
    {
        void Update(int profileId, List<KeyValuePair<PermissionObject, Permission>> permissionsOfpermissionsGroups);
    }
}
