/*
 * Loads Art rows by group id, or by group id plus a nullable ModGrp id. SetSignOfModGrp sets one
 * bool for a batch of Art ids, and Source is a DataView.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IModGrpFormShowArtDomain
	{
		void LoadData(int grpId);
		void LoadDataAndSightDataFromModGrp(int grpId, int? modGrpId);		
		void SetSignOfModGrp(int[] artIds, bool artIsInModGrpGroup);
		bool UpdateSource();
		DataView Source { get;}
		string ArtIdColumnName { get;}
		string ArtCodeColumnName { get;}
		string ArtNameColumnName {get;}
	}
}
