/*
 * Single-operation contract that deletes one group by integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface INomenclatureFormDeleteGroupDomain
	{
		void Delete(int groupId);
	}
}
