/*
 * A single Modify operation that takes a whole CashProfileInfo object.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashProfileFormModifyCashProfileDomain
	{
		void Modify(CashProfileInfo cashProfileInfo);
	}
}
