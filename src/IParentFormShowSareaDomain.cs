/*
 * Loads Sareas for one firm id, and UpdateSource needs the current firm id. Source names its id
 * and name columns.
 */
using System.Windows.Forms;
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IParentFormShowSareaDomain
	{
		void LoadData(int firmId);
		bool UpdateSource(int currentFirmId);
		DataTable Source { get;}
		string SareaIdColumnName { get;}
		string SareaNameColumnName { get;}
	}
}
