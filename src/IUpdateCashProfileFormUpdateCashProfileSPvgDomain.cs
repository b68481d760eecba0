/*
 * Writes one CashSPvg key with a string value for a cash profile id.
 */
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashProfileFormUpdateCashProfileSPvgDomain
	{
		void Update(int cashProfileId, CashSPvg cashProfileSPvgKey, string cashProfileSPvgValue);
	}
}
