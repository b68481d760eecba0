/*
 * Loads TxtBin rows, deleted or not, into a DataTable, writes changes back through UpdateSource,
 * and names the id, text and Cls columns.
 */
using System.Data;
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface ITxtBinFormShowTxtBinDomain
	{
		void LoadNotDeletedData();
		void LoadDeletedData();
		bool UpdateSource();

		DataTable Source 										{get;}
		string TxtBinIdColumnName						        {get;}
		string TxtBinTextColumnName					            {get;}
		string TxtBinClsColumnName						        {get;}
	}
}
