/*
 * Single-operation contract that deletes one offer by integer id.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IOfferFormDeleteOfferDomain
	{
		void Delete(int offerId);
	}
}
