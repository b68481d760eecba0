using QuaneRen.MP2003.Globals.UserPermission;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Permissions of the current user for one permission object.
	/// Read on each access, as the user (and so the permissions) changes on Login.
	/// </summary>
	internal class Permissions : IPermissions
	{
		private readonly ICurrentSAUserPermissionsDomain userPermissions;
		private readonly PermissionObject permissionObject;

		public Permissions(ICurrentSAUserPermissionsDomain userPermissions, PermissionObject permissionObject)
		{
			this.userPermissions = userPermissions;
			this.permissionObject = permissionObject;
		}

		#region IPermissions
		bool IPermissions.MayCreate
		{
			get { return HasPermission(Permission.Create); }
		}

		bool IPermissions.MayModify
		{
			get { return HasPermission(Permission.Modify); }
		}

		bool IPermissions.MayDelete
		{
			get { return HasPermission(Permission.Delete); }
		}

		bool IPermissions.MayBrowseDeleted
		{
			get { return HasPermission(Permission.BrowseDeleted); }
		}

		bool IPermissions.MayRestore
		{
			get { return HasPermission(Permission.Restore); }
		}
		#endregion

		/// <summary>
		/// True only if every bit of the requested permission is granted. For example, granted
		/// Create|Modify passes Modify and fails Delete.
		/// </summary>
		private bool HasPermission(Permission permission)
		{
			// Fetched on every call, so a new login's rights apply at once.
			Permission currentPermissions = userPermissions.GetPermissions(permissionObject);
			return (currentPermissions & permission) == permission;
		}
	}
}
