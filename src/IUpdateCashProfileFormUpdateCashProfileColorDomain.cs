/*
 * Writes one UserColors key with a System.Drawing Color value for a given cash profile id.
 */
using System.Drawing;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashProfileFormUpdateCashProfileColorDomain
	{
		void Update(int cashProfileId, UserColors cashProfileColorKey, Color cashProfileColorValue);
	}
}
