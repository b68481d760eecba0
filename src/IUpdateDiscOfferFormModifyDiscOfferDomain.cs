/*
 * Modifies a disc offer from a whole DiscOfferInfo object.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateDiscOfferFormModifyDiscOfferDomain
	{
		void Modify(DiscOfferInfo discOfferInfo);
	}
}
