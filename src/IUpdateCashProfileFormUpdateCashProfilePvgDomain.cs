/*
 * Writes one CashPvg key with an int value for a cash profile id.
 */
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashProfileFormUpdateCashProfilePvgDomain
	{
		void Update(int cashProfileId, CashPvg cashProfilePvgKey, int cashProfilePvgValue);
	}
}
