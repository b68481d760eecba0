// Stand-in for QuaneRen.MP2003.Globals.UserPermission.Permission: what a SA user may do with an object.
using System;

namespace QuaneRen.MP2003.Globals.UserPermission
{
	[Flags]
	public enum Permission
	{
		Forbidden = 0,
		Create = 1,
		Modify = 2,
		Delete = 4,
		BrowseDeleted = 8,
		Restore = 16
	}
}
