/*
 * Loads the str property records of one PropertyGrp into Source. It names the columns used to read
 * them: group id, key, string id and Delflag.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePropertyGrpFormShowStrPropertyDomain
    {
        void LoadRecordsIntoDataSet(int propertyGrpId);

        DataTable Source { get; }
        string PropertyGrpIdColumnName { get; }
        string StrPropertyKeyColumnName { get; }
        string StringIdColumnName { get; }
        string DelflagColumnName { get; }
    }
}
