/*
 * Restores one SaUser profile record, identified by its integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ISaUserProfileFormRestoreSaUserProfileDomain
	{
		void Restore(int saUserProfileId);
	}
}
