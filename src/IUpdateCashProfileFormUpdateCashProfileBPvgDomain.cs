/*
 * Writes one CashBPvg key with a byte array value for a cash profile id.
 */
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashProfileFormUpdateCashProfileBPvgDomain
	{
		void Update(int cashProfileId, CashBPvg cashProfileBPvgKey, byte[] cashProfileBPvgValue);
	}
}
