/*
 * Takes an int quantity and loads not-deleted disc rows into a DataTable with named id and name
 * columns.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateClntGrpFormShowDiscDomain
	{
		string DiscIdColumnName { get; }
		string DiscNameColumnName { get; }

		void LoadNotDeletedData(int quantity);

		DataTable Source { get; }
	}
}
