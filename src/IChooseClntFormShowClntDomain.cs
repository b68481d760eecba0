using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides get-procedure for set of clnt 
    /// </summary>
    public interface IChooseClntFormShowClntDomain
    {
        /// <summary>
        /// Takes a row count and the same filter string that GetNumberOfClntRecords takes.
        /// </summary>
        int LoadData(int count, string filter);
        DataTable Source{get;}
        string ClntIdColumnName { get;}
        string ClntNameColumnName { get;}
        string ClntBirthdayColumnName { get;}
        string ClntDelflagColumnName { get;}
    }
}
