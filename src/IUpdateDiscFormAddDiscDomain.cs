/*
 * Adds a disc from a whole DiscInfo object.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateDiscFormAddDiscDomain
	{
		void Add(DiscInfo discInfo);
	}
}
