/*
 * Modifies a cashier by id, with group, key, name and two boolean flags.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashierFormModifyCashierDomain
	{
		void Modify(int cashierId, int cashierGrpId, string cashierKey, string cashierName, bool cashierDisabled, bool cashierSareaControl);
	}
}
