/*
 * Changes one tax group as described by a TaxGrpInfo value.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ITaxGrpFormModifyTaxGrpDomain
	{
		void Modify(TaxGrpInfo taxGrpInfo);
	}
}
