/*
 * Adds one cash profile from a CashProfileInfo, and offers GetNewCashProfileId, which returns an
 * int.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashProfileFormAddCashProfileDomain
	{
		void Add(CashProfileInfo cashProfileInfo);
		int GetNewCashProfileId();
	}
}
