/*
 * Has separate loaders for not-deleted and deleted Prclevels and a DataTable Source. Properties
 * give the id, name and key column names.
 */
using System.Windows.Forms;
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IPrcLevelFormShowPrcLevelDomain
	{
		void LoadNotDeletedData();
		void LoadDeletedData();
		bool UpdateSource();
		DataTable Source { get;}
		string PrcLevelIdColumnName { get;}
		string PrcLevelNameColumnName { get;}
		string PrcLevelKeyColumnName { get;}
	}
}
