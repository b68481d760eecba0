/*
 * Groups the disc offer sub-domain and the value-and-condition form domain behind Save, Clear and
 * one database operation information event.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateDiscOfferFormDomain
	{
		event InfoEventHandler NeedToUpdateDBOperationInformation;

		void Save();

		void Clear();

		IUpdateDiscOfferFormDiscOfferDomain IDiscOfferDomain { get; }
		IUpdateDiscValAndCondFormDomain IUpdateDiscValAndCondFormDomain { get; }


    }
}
