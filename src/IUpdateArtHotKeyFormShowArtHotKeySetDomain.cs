/*
 * Loads hot-key sets into a DataTable and exposes id and name strings, which lack the usual
 * ColumnName suffix.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IUpdateArtHotKeyFormShowArtHotKeySetDomain
	{
		void LoadNotDeletedRecords();

		DataTable Source 										{get;}
		string ArtHotKeySetId                                   {get;}
		string ArtHotKeySetName                                 {get;}
	}
}
