/*
 * Two LoadData overloads differ only by a leading Prclevel id. Both take a flag for including
 * deleted records, and UpdateSource takes a matching flag.
 */
using System.Windows.Forms;
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface INomenclatureFormShowArtDomain
	{			
		void LoadData(int prcLevelId, int grpId, bool loadDeletedRecords);
		void LoadData(int grpId, bool loadDeletedRecords);
		bool UpdateSource(bool deletedRecordsAreShown);
		DataTable Source { get;}
		/// <summary>
		/// SourceName is exposed next to Source, unlike most sibling show contracts.
		/// </summary>
		string SourceName {get;}
		string ArtIdColumnName { get;}
		string ArtCodeColumnName { get;}
		string ArtNameColumnName {get;}		
	}
}
