/*
 * Restores a cashier using the same six arguments as the modify contract.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashierFormRestoreCashierDomain
	{
		void Restore(int cashierId, int cashierGrpId, string cashierKey, string cashierName, bool cashierDisabled, bool cashierSareaControl);
	}
}
