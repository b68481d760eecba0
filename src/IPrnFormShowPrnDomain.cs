/*
 * Has separate loaders for not-deleted and deleted Prn rows and a DataTable Source. Properties
 * give the id, name and server-name column names.
 */
using System.Windows.Forms;
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IPrnFormShowPrnDomain
	{
		void LoadNotDeletedData();
		void LoadDeletedData();
		bool UpdateSource();
		DataTable Source { get; }
		string PrnIdColumnName { get;}
		string PrnNameColumnName { get;}
		string PrnServerNameColumnName { get;}
	}
}
