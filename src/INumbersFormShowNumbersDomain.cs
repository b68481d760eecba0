/*
 * LoadData takes a quantity, a deleted-records flag and a name-characters string, and returns an
 * int rather than void. Source exposes id, value and name column names.
 */
using System.Windows.Forms;
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface INumbersFormShowNumbersDomain
	{
		int LoadData(int quantity, bool showDeletedRecords, string nameChars);
		bool UpdateSource();
		DataTable Source { get; }
		string NumberIdColumnName { get;}
		string NumberValueColumnName { get;}
		string NumberNameColumnName { get;}
	}
}
