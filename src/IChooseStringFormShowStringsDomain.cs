using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides get-procedure for set of strings
    /// </summary>
    public interface IChooseStringFormShowStringsDomain
    {
        /// <summary>
        /// Takes a quantity, a deleted flag and a name filter in one call; there is no UpdateSource
        /// here.
        /// </summary>
        int LoadData(int quantity, bool showDeletedRecords, string nameChars);
        DataTable Source{get;}
        string StringIdColumnName { get;}
        string StringNameColumnName { get;}
        string StringValueColumnName { get;}
        string StringDelflagColumnName { get;}
    }
}
