/*
 * Single-operation contract that deletes one Numbers record by integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface INumbersFormDeleteNumbersDomain
	{
		void Delete(int numberId);
	}
}
