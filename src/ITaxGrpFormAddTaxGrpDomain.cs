/*
 * Adds one tax group described by a TaxGrpInfo value.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ITaxGrpFormAddTaxGrpDomain
	{
		void Add(TaxGrpInfo taxGrpInfo);
	}
}
