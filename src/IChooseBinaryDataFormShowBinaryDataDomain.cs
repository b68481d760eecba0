using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides get-procedure for set of binaryData 
    /// </summary>
    public interface IChooseBinaryDataFormShowBinaryDataDomain
    {
        /// <summary>
        /// This show domain has no UpdateSource member; it only loads and exposes Source.
        /// </summary>
        int LoadData(int quantity, bool showDeletedRecords, string nameChars);
        DataTable Source{get;}
        string BinaryDataIdColumnName { get;}
        string BinaryDataNameColumnName { get;}
        string BinaryDataValueColumnName { get;}
        string BinaryDataDelflagColumnName { get;}
    }
}
