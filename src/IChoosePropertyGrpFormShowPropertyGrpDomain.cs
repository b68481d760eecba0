using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Provides procedure for show list of property groups
    /// </summary>
    public interface IChoosePropertyGrpFormShowPropertyGrpDomain
    {
        /// <summary>
        /// Takes a quantity, a deleted flag and a name filter in one call; there is no UpdateSource
        /// here.
        /// </summary>
        int LoadData(int quantity, bool showDeletedRecords, string nameChars);
        DataTable Source { get;}
        string PropertyGrpIdColumnName { get; }
        string PropertyGrpNameColumnName { get; }
        string DelflagColumnName { get; }
    }
}
