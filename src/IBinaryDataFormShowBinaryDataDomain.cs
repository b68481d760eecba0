using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides get-procedure for set of BinaryData
    /// </summary>
    public interface IBinaryDataFormShowBinaryDataDomain
    {
        /// <summary>
        /// Row quantity, deleted flag and name filter are all given in one call, not through
        /// separate deleted and not-deleted loads.
        /// </summary>
        int LoadData(int quantity, bool showDeletedRecords, string nameChars);
        bool UpdateSource();
        DataTable Source{get;}
        string BinaryDataIdColumnName{get;}
        string BinaryDataNameColumnName{get;}
        string BinaryDataValueColumnName{get;}
    }
}
