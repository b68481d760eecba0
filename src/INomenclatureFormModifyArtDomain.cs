/*
 * Single-operation contract that assigns one Art id to one group id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface INomenclatureFormModifyArtDomain
	{
		void SetGroup(int artId, int grpId);
	}
}
