/*
 * Parameterless LoadData fills a DataTable Source. Properties give the PrnGrp id, name and delflag
 * column names.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IPrnGrpFormShowPrnGrpDomain
    {
		void LoadData();
		bool UpdateSource();
		DataTable Source { get;}
        string PrnGrpPrnGrpIdColumnName {get;}
        string PrnGrpPrnGrpNameColumnName {get;}
        string PrnGrpDelflagColumnName {get;}
    }
}
