/*
 * Loads one Barc record by id and exposes it as a BarcInfo.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateBarcFormShowBarcDomain
	{
		void LoadRecordIntoDataSet(int barcId);
		BarcInfo Source						{get;}
	}
}
