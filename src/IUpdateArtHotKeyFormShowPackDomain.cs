/*
 * Loads pack rows for one article id into a DataTable and names the pack id and name columns.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateArtHotKeyFormShowPackDomain
	{
		void LoadRecord(int artId);

		DataTable Source 										{get;}
		string PackIdColumnName                                 {get;}
		string PackNameColumnName                               {get;}
	}
}
