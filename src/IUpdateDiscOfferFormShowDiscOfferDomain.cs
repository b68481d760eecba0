/*
 * Loads one disc offer record by id and reads it back as DiscOfferInfo through Source.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateDiscOfferFormShowDiscOfferDomain
	{
		void LoadRecordIntoDataSet(int discOfferId);

        DiscOfferInfo Source { get; }
	}
}
