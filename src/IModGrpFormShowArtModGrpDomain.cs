/*
 * Loads rows for one ModGrp id into a DataTable Source and names its Art id, code and name
 * columns.
 */
using System.Windows.Forms;
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IModGrpFormShowArtModGrpDomain
	{
		void LoadData(int modGrpId);
		bool UpdateSource();
		DataTable Source { get;}
		string ArtIdColumnName { get;}
		string ArtCodeColumnName { get;}
		string ArtNameColumnName {get;}
	}
}
