/*
 * Loads Art rows by group id, or by group id plus a nullable ExtGrp id. SetSignOfExtGrp sets one
 * bool for a batch of Art ids.
 */
using System.Windows.Forms;
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IExtGrpFormShowArtDomain
	{
		void LoadData(int grpId);
		void LoadDataAndSightData(int grpId, int? extGrpId);		
		void SetSignOfExtGrp(int[] artIds, bool artIsInExtGrp);
		bool UpdateSource();
		/// <summary>
		/// Source is a DataView here, while the sibling ExtGrp show contracts return a DataTable.
		/// </summary>
		DataView Source { get;}
		string ArtIdColumnName { get;}
		string ArtCodeColumnName { get;}
		string ArtNameColumnName {get;}
	}
}
