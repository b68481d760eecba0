/*
 * Cashier groups not marked deleted are loaded into a DataTable Source, and the names of its id
 * and name columns are exposed.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashierFormShowCashierGrpDomain
	{
		string CashierGrpIdColumnName { get; }
        string CashierGrpNameColumnName { get; }

		void LoadNotDeletedData();

        DataTable Source { get; }
	}

}
