/*
 * Takes an int quantity and loads not-deleted bonus rows into a DataTable with named id and name
 * columns.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateClntGrpFormShowBonusDomain
	{
		string BonusIdColumnName { get; }
		string BonusNameColumnName { get; }

		void LoadNotDeletedData(int quantity);

		DataTable Source { get; }
	}
}
