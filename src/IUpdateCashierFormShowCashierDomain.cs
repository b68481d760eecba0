/*
 * Loads one cashier record by id and reads it back as CashierInfo through Source.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashierFormShowCashierDomain
	{
		void LoadRecordIntoDataSet(int casherId);

		CashierInfo Source { get; }
	}

}
