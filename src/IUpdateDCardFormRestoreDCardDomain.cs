/*
 * Restores a DCard using the same seven arguments as the add contract.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateDCardFormRestoreDCardDomain
	{
		void Restore(string dCardId, string dCardCode, string dCardName, int clntId, bool isPayment, bool locked, string pinCode);
	}
}
