/*
 * Provides GetNewCashierGrpId and an Add that takes a group id, a name and a disabled flag.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashierGrpFormAddCashierGrpDomain
	{
		int GetNewCashierGrpId();
		void Add(int cashierGrpId, string cashierGrpName, bool cashierGrpDisabled);
	}
}
