/*
 * Deletes the pairing of a Sarea id with a cashier id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashierFormDeleteSareaCashierDomain
	{
		void Delete(int sareaId, int cashierId);
	}
}
