using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides get-procedure for set of clnt
    /// </summary>
    public interface IClntFormShowClntDomain
    {
        /// <summary>
        /// Takes a row count and the same filter string that GetNumberOfClntRecords takes.
        /// </summary>
        int LoadData(int count, string filter);
        bool UpdateSource();
        /// <summary>
        /// This is a DataView, so a Sort or RowFilter set on it applies to the view and leaves the
        /// underlying table's rows unchanged.
        /// </summary>
        DataView Source { get;}
        string ClntIdColumnName { get; }
        string ClntNameColumnName { get; }
        string ClntBirthdayColumnName { get; }
        string DelflagColumnName{get;}
        string ClntGrpIdColumnName { get; }
    }
}
