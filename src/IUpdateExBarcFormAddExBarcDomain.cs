/*
 * Provides GetLatestPrimaryKey and an add operation that takes a whole ExBarcInfo object.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateExBarcFormAddExBarcDomain
	{
		int GetLatestPrimaryKey();
		void AddExBarc(ExBarcInfo exbarcInfo);
	}
}
