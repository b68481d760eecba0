/*
 * Top-level offer contract with Save, Clear, one information event, and offer and update getters.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IOfferFormDomain
	{
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();
		void Clear();

		IOfferFormOfferDomain IOffer { get; }
		IUpdateOfferFormDomain IUpdateOffer { get;} 
	}
}
