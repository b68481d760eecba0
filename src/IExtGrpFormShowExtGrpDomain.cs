/*
 * Parameterless LoadData fills a DataTable Source, and UpdateSource reports a bool. Five
 * properties give the column names for id, Sarea id, name, parent group id and delflag.
 */
using System.Windows.Forms;
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	public interface IExtGrpFormShowExtGrpDomain
	{
		void LoadData();
		bool UpdateSource();
		DataTable Source { get;}
		string ExtGrpExtGrpIdColumnName {get;}
		string ExtGrpSareaIdColumnName {get;}
		string ExtGrpExtGrpNameColumnName {get;}
		string ExtGrpParentGrpIdColumnName {get;}
		string ExtGrpDelflagColumnName {get;}
	}
}
