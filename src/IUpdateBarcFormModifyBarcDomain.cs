/*
 * Changes one Barc record's name, mask and prefix length, identified by its integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateBarcFormModifyBarcDomain
	{
		void Modify(int barcId, string barcName, string barcMask, int prefixLen);
	}
}
