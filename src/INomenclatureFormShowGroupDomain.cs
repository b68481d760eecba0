/*
 * Loads group rows into a DataTable Source. It exposes the parent id, id, name and delflag column
 * names.
 */
using System.Windows.Forms;
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface INomenclatureFormShowGroupDomain
	{
		void LoadData();
		bool UpdateSource();
		DataTable Source { get;}
		string ParentGrpIdColumnName {get;}
		string GrpIdColumnName { get;}
		string GrpNameColumnName { get;}
		string GrpDelflagColumnName {get;}
	}
}
