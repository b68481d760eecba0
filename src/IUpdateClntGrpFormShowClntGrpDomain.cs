/*
 * Loads one Clnt group by id and reads it back as ClntGrpInfo. It also exposes the names of the
 * id, name, disc id and Delflag columns.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateClntGrpFormShowClntGrpDomain
	{
		string ClntGrpIdColumnName { get; }
		string ClntGrpNameColumnName { get; }
		string ClntGrpDiscIdColumnName { get; }
		string DelflagColumnName { get; }

		void LoadDataIntoDataSet(int clntGrpId);

		ClntGrpInfo Source { get; }
	}
}
