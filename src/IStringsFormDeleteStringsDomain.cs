/*
 * Deletes one Strings record, identified by its integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IStringsFormDeleteStringsDomain
	{
		void Delete(int stringsId);
	}
}
