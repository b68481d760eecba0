/*
 * Contract a form uses for binary data records: parameterless source-update events, a
 * database-info event, record counts, permissions, and separate show, delete and restore parts.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with BinaryData source
    /// </summary>
    public interface IBinaryDataFormBinaryDataDomain
    {
        event MethodInvoker InterfaceNeedToUpdateSource;
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;

        event InfoEventHandler NeedToUpdateDBOperationInformation;
        int GetQuantityNotDeletedBinPropertyRecords(int binaryDataId);
        /// <summary>
        /// Its deleted flag and name-character filter match the last two parameters of the show
        /// part's LoadData.
        /// </summary>
        int GetQuantityBinaryDataRecords(bool loadDeletedRecords, string nameChars);
        IPermissions IPermissions { get; }

        IBinaryDataFormShowBinaryDataDomain IShowDomain { get; }
        IBinaryDataFormDeleteBinaryDataDomain IDeleteDomain { get; }
        IBinaryDataFormRestoreBinaryDataDomain IRestoreDoamin { get; }
        
    }
}
