/*
 * Loads one Clnt record by id and reads it back as ClntInfo through Source.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateClntFormShowClntDomain
	{
		void LoadRecordIntoDataSet(int clntId);

		ClntInfo Source { get; }
	}
}
