/*
 * Loads Art rows by group id, or by group id plus a nullable PrnGrp id. SetSignOfPrnGrp sets one
 * bool for a batch of Art ids, and Source is a DataView rather than a DataTable.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IPrnGrpFormShowArtDomain
    {
		void LoadData(int grpId);
		void LoadDataAndSightData(int grpId, int? prnGrpId);		
	    void SetSignOfPrnGrp(int[] artIds, bool artIsAssociatedWithPrnGrp);
	    bool UpdateSource();
	    DataView Source { get;}
        string ArtIdColumnName { get;}
        string ArtCodeColumnName { get;}
        string ArtNameColumnName {get;}
    }
}
