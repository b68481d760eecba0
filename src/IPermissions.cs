/*
 * Five read-only flags for the create, modify, delete, browse-deleted and restore actions.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IPermissions
	{
		bool MayCreate { get; }
		bool MayModify { get; }
		bool MayDelete { get; }
		bool MayBrowseDeleted { get; }
		bool MayRestore { get; }
	}
}
