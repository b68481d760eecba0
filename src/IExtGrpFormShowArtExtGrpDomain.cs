/*
 * Loads rows for one ExtGrp id into a DataTable Source and names its Art id, code and name
 * columns.
 */
using System.Windows.Forms;
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IExtGrpFormShowArtExtGrpDomain
	{
		void LoadData(int extGrpId);
		bool UpdateSource();
		DataTable Source { get;}
		string ArtIdColumnName { get;}
		string ArtCodeColumnName { get;}
		string ArtNameColumnName {get;}
	}
}
