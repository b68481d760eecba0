/*
 * Color data is loaded for one cash profile id into a DataTable Source, and the names of its key
 * and value columns are exposed.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashProfileFormShowCashProfileColorDomain
	{
		void LoadDataIntoDataSet(int cashProfileId);

		DataTable Source { get; }
		string CashProfileColorKeyColumnName { get; }
		string CashProfileColorValueColumnName { get; }
	}
}
