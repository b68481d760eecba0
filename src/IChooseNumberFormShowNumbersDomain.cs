using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides get-procedure for set of Numbers 
    /// </summary>
    public interface IChooseNumberFormShowNumbersDomain
    {
        /// <summary>
        /// Takes a quantity, a deleted flag and a name filter in one call; there is no UpdateSource
        /// here.
        /// </summary>
        int LoadData(int quantity, bool showDeletedRecords, string nameChars);
        DataTable Source{get;}
        string NumberIdColumnName { get;}
        string NumberNameColumnName { get;}
        string NumberValueColumnName { get;}
        string NumberDelflagColumnName { get;}
    }
}
