/*
 * Loads rows for one PrnGrp id into a DataTable Source and names its Art id, code and name
 * columns.
 */
using System.Data;
namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IPrnGrpFormShowArtPrnGrpDomain
    {
	    void LoadData(int prnGrpId);
	    bool UpdateSource();
	    DataTable Source { get;}
        string ArtIdColumnName { get;}
        string ArtCodeColumnName { get;}
        string ArtNameColumnName {get;}
    }
}
