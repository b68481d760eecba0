/*
 * Both loaders and UpdateSource take a nullable Sarea id, so null is a legal argument at the
 * contract level. Rows are exposed through a DataTable Source.
 */
using System.Windows.Forms;
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IHallFormShowHallDomain
	{
		void LoadNotDeletedData(int? sareaId);
		void LoadDeletedData(int? sareaId);
		bool UpdateSource(int? currentSareaId);
		DataTable Source { get; }
		string HallIdColumnName { get;}
		string HallNameColumnName { get;}
	}
}
