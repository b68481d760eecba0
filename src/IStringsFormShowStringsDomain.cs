/*
 * Loads Strings rows into a DataTable, limited by a quantity, a deleted-rows flag and a
 * name-character filter, and returns an int. It also names the id, name and value columns.
 */
using System.Data;
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IStringsFormShowStringsDomain
	{
		int LoadData(int quantity, bool showDeletedRecords, string nameChars);
		bool UpdateSource();

		DataTable Source 									{get;}
		string StringIdColumnName                           {get;}
		string StringNameColumnName                         {get;}
		string StringValueColumnName                                                    {get;}
	}
}
