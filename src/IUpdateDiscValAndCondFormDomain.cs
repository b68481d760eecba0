/*
 * Groups the price-level and Clnt group sub-domains and three chooser domains (Clnt group,
 * discount article, discount client) behind a single Clear operation.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateDiscValAndCondFormDomain
	{
		void Clear();

		IUpdateDiscValAndCondFormPrcLevelDomain IPrcLevelDomain { get; }
		IUpdateDiscValAndCondFormClntGrpDomain IClntGrpDomain { get; }

		IChooseClntGrpFormDomain IChooseClntGrpDomain { get; }
		IChooseDiscountArtFormDomain IChooseDiscountArtDomain { get; }
		IChooseDiscountClientFormDomain IChooseDiscountClientDomain { get; }

    }
}
