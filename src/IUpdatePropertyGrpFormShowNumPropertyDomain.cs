/*
 * Loads the num property records of one PropertyGrp into Source. It names the columns used to read
 * them: group id, key, number id and Delflag.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePropertyGrpFormShowNumPropertyDomain
    {
        void LoadRecordsIntoDataSet(int propertyGrpId);

        DataTable Source { get; }
        string PropertyGrpIdColumnName { get; }
        string NumPropertyKeyColumnName { get; }
        string NumberIdColumnName { get; }
        string DelflagColumnName { get; }
    }
}
