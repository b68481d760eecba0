/*
 * Pvg data for a cashier group id is loaded into a DataTable Source, and the names of its key and
 * value columns are exposed.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashierGrpFormShowCashierPvgDomain
	{
		void LoadDataIntoDataSet(int cashierGrpId);

		DataTable Source { get; }

		string CashierPvgKeyColumnName { get; }
		string CashierPvgValueColumnName { get; }
	}
}
