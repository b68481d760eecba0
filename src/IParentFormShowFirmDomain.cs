/*
 * Parameterless LoadData fills a DataTable Source, which names its firm id and name columns.
 */
using System.Windows.Forms;
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IParentFormShowFirmDomain
	{
		void LoadData();
		bool UpdateSource();
		DataTable Source { get;}
		string FirmIdColumnName { get;}
		string FirmNameColumnName { get;}
	}
}
