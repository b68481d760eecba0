/*
 * Loads tare rows into a DataTable using a quantity, a deleted-rows flag and a name-character
 * filter, and names the id and name columns.
 */
using System.Data;
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ITareFormShowTareDomain
	{
		int LoadData(int quantity, bool showDeletedRecords, string nameChars);
		bool UpdateSource();

		DataTable Source 									{get;}
		string TareIdColumnName                   			{get;}
		string TareNameColumnName                 			{get;}
	}
}
