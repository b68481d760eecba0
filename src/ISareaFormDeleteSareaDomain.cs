/*
 * Deletes one SArea record, identified by its integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ISareaFormDeleteSareaDomain
	{
		void Delete(int sareId);
	}
}
