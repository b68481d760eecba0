/*
 * Parameterless LoadData fills a DataTable Source. Three properties give the ModGrp id, name and
 * delflag column names.
 */
using System.Windows.Forms;
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IModGrpFormShowModGrpDomain
	{
		void LoadData();
		bool UpdateSource();
		DataTable Source { get;}
		string ModGrpModGrpIdColumnName {get;}
		string ModGrpModGrpNameColumnName {get;}
		string ModGrpDelflagColumnName {get;}
	}
}
