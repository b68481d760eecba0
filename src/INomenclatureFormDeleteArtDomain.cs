/*
 * Single-operation contract that deletes one Art record by integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface INomenclatureFormDeleteArtDomain
	{
		void Delete(int artId);
	}
}
