/*
 * Has separate loaders for not-deleted and deleted PrnSchemes and a DataTable Source. Properties
 * give the id and name column names.
 */
using System.Windows.Forms;
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IPrnSchemeFormShowPrnSchemeDomain
	{
		void LoadNotDeletedData();
		void LoadDeletedData();
		bool UpdateSource();
		DataTable Source { get; }
		string PrnSchemeIdColumnName { get; }
		string PrnSchemeNameColumnName { get; }
	}
}
