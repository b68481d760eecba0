/*
 * Writes one FastKeys key with an int value for a cash profile id.
 */
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashProfileFormUpdateCashProfileKeyDomain
	{
		void Update(int cashProfileId, FastKeys cashProfileKeyKey, int cashProfileKeyValue);
	}
}
