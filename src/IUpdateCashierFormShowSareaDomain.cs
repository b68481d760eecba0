/*
 * Sarea rows not marked deleted are loaded into a DataTable Source, and the names of its Sign, id
 * and name columns are exposed.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateCashierFormShowSareaDomain
	{
		string SignColumnName { get; }
		string SareaIdColumnName { get; }
		string SareaNameColumnName { get; }

		void LoadNotDeletedData();

		DataTable Source { get; }
	}
}
