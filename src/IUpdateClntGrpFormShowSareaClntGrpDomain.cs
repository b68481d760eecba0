/*
 * Sarea-Clnt group rows for one Clnt group id are loaded into a DataTable Source. The names of six
 * columns are exposed: Clnt group id, disc id, bonus id, Sarea id, Delflag and update number.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateClntGrpFormShowSareaClntGrpDomain
	{
		string ClntGrpIdColumnName { get; }
		string DiscIdColumnName { get; }
		string BonusIdColumnName { get; }
		string SareaIdColumnName { get; }

		string DelflagColumnName { get; }

		string UpdateNumColumnName { get; }

		void LoadDataIntoDataSet(int clntGrpId);

		DataTable Source { get; }
	}
}
