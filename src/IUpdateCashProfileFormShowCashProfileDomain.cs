/*
 * Loads one cash profile record by id and reads it back as CashProfileInfo through Source.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashProfileFormShowCashProfileDomain
	{
		void LoadRecordIntoDataSet(int cashProfileId);

		CashProfileInfo Source { get; }
	}
}
