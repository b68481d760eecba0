/*
 * Provides GetNewCashierId and an Add that takes a cashier id with group, key, name and two flags.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashierFormAddCashierDomain
	{
		int GetNewCashierId();
		void Add(int cashierId, int cashierGrpId, string cashierKey, string cashierName, bool cashierDisabled, bool cashierSareaControl);
	}
}
