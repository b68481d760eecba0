/*
 * Loads one DCard by string id and reads it back as DCardInfo. It also exposes the names of the
 * id, code and Delflag columns.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateDCardFormShowDCardDomain
	{
		string DCardIdColumnName { get; }
		string DCardCodeColumnName { get; }
		string DelflagColumnName { get; }

		void LoadDataIntoDataSet(string dCardId);

		DCardInfo Source { get; }
	}
}
