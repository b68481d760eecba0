/*
 * Takes an int quantity and loads not-deleted Clnt groups into a DataTable with named id and name
 * columns.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateClntFormShowClntGrpDomain
	{
		string ClntGrpIdColumnName { get; }
		string ClntGrpNameColumnName { get; }

		void LoadNotDeletedData(int quantity);

		DataTable Source { get; }
	}
}
