/*
 * Adds a DCard from a string id, code and name, a Clnt id, two flags and a pin code.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateDCardFormAddDCardDomain
	{
		void Add(string dCardId, string dCardCode, string dCardName, int clntId, bool isPayment, bool locked, string pinCode);
	}
}
