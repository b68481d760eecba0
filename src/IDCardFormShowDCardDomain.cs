using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides get-procedure for set of DCard
    /// </summary>
    public interface IDCardFormShowDCardDomain
    {
        /// <summary>
        /// Takes a row count and the same filter string that GetNumberOfDCardRecords takes.
        /// </summary>
        int LoadData(int count, string filter);
        bool UpdateSource();
        DataTable Source { get;}
        string DCardIdColumnName { get; }
        string DCardCodeColumnName { get; }
        string DCardNameColumnName{ get; }
        string DCardDelflagColumnName{ get;}
        string DCardClntIdColumnName { get; }
    }
}
