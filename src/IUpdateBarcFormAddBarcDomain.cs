/*
 * Adds one Barc record from a name, a mask string and an integer prefix length.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateBarcFormAddBarcDomain
	{
		void Add(string barcName, string barcMask, int prefixLen);
	}
}
