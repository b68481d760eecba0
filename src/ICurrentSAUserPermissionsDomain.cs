using QuaneRen.MP2003.Globals.UserPermission;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Provides permissions of the current user for certain permission object
    /// </summary>
    public interface ICurrentSAUserPermissionsDomain
    {
        /// <summary>
        /// Returns the permission for one permission object; each object needs its own call.
        /// </summary>
        Permission GetPermissions(PermissionObject permissionObject);
    }
}
