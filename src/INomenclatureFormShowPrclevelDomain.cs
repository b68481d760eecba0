/*
 * LoadData needs a concrete Sarea id, while UpdateSource accepts null. Rows land in a DataTable
 * Source with id and name column names.
 */
using System.Windows.Forms;
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface INomenclatureFormShowPrclevelDomain
	{
		void LoadData(int sareaId);
		bool UpdateSource(int? sareaId);
		DataTable Source { get;}
		string PrclevelIdColumnName { get;}
		string PrclevelNameColumnName { get; }
	}
}
