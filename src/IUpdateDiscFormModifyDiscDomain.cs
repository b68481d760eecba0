/*
 * Modifies a disc from a whole DiscInfo object.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateDiscFormModifyDiscDomain
	{
		void Modify(DiscInfo discInfo);
	}
}
