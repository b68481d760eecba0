/*
 * Deletes one SaUser record, identified by its integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ISaUserFormDeleteSaUserDomain
	{
		void Delete(int saUserId);
	}
}
