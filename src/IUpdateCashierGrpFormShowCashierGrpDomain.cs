/*
 * Loads one cashier group record by id and reads it back as CashierGrpInfo through Source.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashierGrpFormShowCashierGrpDomain
	{
		void LoadRecordIntoDataSet(int сashierGrpId);

		CashierGrpInfo Source { get; }

	}
}
