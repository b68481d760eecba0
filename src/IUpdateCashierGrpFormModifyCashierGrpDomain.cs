/*
 * Modifies a cashier group by id, with name and disabled flag.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashierGrpFormModifyCashierGrpDomain
	{
		void Modify(int cashierGrpId, string cashierGrpName, bool cashierGrpDisabled);
	}
}
