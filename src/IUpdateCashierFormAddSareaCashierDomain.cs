/*
 * Adds one pairing of a Sarea id with a cashier id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashierFormAddSareaCashierDomain
	{
		void Add(int sareaId, int cashierId);
	}
}
