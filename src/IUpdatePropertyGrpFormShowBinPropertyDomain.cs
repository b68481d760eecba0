/*
 * Loads the bin property records of one PropertyGrp into Source. It names the columns used to read
 * them: group id, key, binary data id and Delflag.
 */
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePropertyGrpFormShowBinPropertyDomain
    {
        void LoadRecordsIntoDataSet(int propertyGrpId);

        DataTable Source { get; }
        string PropertyGrpIdColumnName { get; }
        string BinPropertyKeyColumnName { get; }
        string BinaryDataIdColumnName { get; }
        string DelflagColumnName { get; }
    }
}
