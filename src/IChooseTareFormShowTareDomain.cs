using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides get-procedure for set of tare 
    /// </summary>
    public interface IChooseTareFormShowTareDomain
    {
        /// <summary>
        /// Takes a quantity, a deleted flag and a name filter in one call; there is no UpdateSource
        /// here.
        /// </summary>
        int LoadData(int quantity, bool showDeletedRecords, string nameChars);
        DataTable Source{get;}
        string TareIdColumnName { get;}
        string TareNameColumnName { get;}
        string TareWeightColumnName { get;}
        string DelflagColumnName { get; }
    }
}
