/*
 * Deletes one SaUser profile record, identified by its integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ISaUserProfileFormDeleteSaUserProfileDomain
	{
		void Delete(int saUserProfileId);
	}
}
