/*
 * Loads one disc record by id and reads it back as DiscInfo through Source.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateDiscFormShowDiscDomain
	{
		void LoadRecordIntoDataSet(int discId);

		DiscInfo Source { get; }
	}
}
