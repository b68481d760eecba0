/*
 * Pairs the CurrentSAUserDomain instance fetched once at construction with a requested
 * PermissionObject, returning a new Permissions object on every call.
 */
using QuaneRen.MP2003.Globals.UserPermission;

namespace QuaneRen.MP2003.SAManager.Domain.Gates
{
	public class CurrentUserGate : BaseGate
	{
		// поля
		private readonly CurrentSAUserDomain currentSAUserDomain;

		// конструкторы
		public CurrentUserGate()
		{
			currentSAUserDomain = CurrentSAUserDomain.GetInstance();
		}

		// методы, публичные
		public IPermissions GetPermissions( PermissionObject permissionObject )
		{
			return new Permissions( currentSAUserDomain, permissionObject );
		}
	}
}
