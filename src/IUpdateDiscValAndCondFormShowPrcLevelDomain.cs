/*
 * Loads PrcLevel rows not marked deleted into a DataTable Source, and exposes the names of its id
 * and name columns.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateDiscValAndCondFormShowPrcLevelDomain
	{
		string PrcLevelIdColumnName { get; }
		string PrcLevelNameColumnName { get; }
		void LoadNotDeletedData();
		DataTable Source { get; }
	}
}
