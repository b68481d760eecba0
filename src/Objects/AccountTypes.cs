/*
 * Enumerates credit and deposit account types.
 */
namespace QuaneRen.MP2003.SAManager.Domain.Objects 
{
	public enum AccountTypes
	{
		Credit = 0,
		/// <summary>
		/// Values continue from Credit = 0: Deposit is 1, DepositPreMonth 2, DepositCurrentMounth
		/// 3.
		/// </summary>
		Deposit,
		DepositPreMonth,
		DepositCurrentMounth
	}
}
