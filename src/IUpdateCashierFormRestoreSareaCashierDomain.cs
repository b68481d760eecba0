/*
 * Restores the pairing of a Sarea id with a cashier id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashierFormRestoreSareaCashierDomain
	{
		void Restore(int sareaId, int cashierId);
	}
}
