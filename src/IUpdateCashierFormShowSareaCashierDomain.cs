/*
 * Sarea-cashier rows for one cashier id are loaded into a DataTable Source. The names of its Sarea
 * id, cashier id and Delflag columns are exposed.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashierFormShowSareaCashierDomain
	{
		string SareaIdColumnName { get; }
		string CashierIdColumnName { get; }
		string DelflagColumnName { get; }

		void LoadRecordsIntoDataSet(int casherId);

		DataTable Source { get; }
	}
}
