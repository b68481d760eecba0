/*
 * Modifies a DCard using the same seven arguments as the add contract.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateDCardFormModifyDCardDomain
	{
		void Modify(string dCardId, string dCardCode, string dCardName, int clntId, bool isPayment, bool locked, string pinCode);
	}
}
