/*
 * Loads unit rows, deleted or not, capped by a quantity argument, into a DataTable, and names the
 * id and name columns.
 */
using System.Data;
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUnitFormShowUnitDomain
	{
		void LoadNotDeletedData(int quantity);
		void LoadDeletedData(int quantity);
		bool UpdateSource();

		DataTable Source 									{get;}
		string UnitIdColumnName                             {get;}
		string UnitNameColumnName                           {get;}
	}
}
