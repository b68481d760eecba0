/*
 * Update contract whose only operation deletes one hall by integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IHallFormUpdateHallDomain
	{
		void Delete(int hallId);
	}
}
