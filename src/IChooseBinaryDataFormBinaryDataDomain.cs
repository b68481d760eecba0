using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with binaryData source
    /// </summary>
    public interface IChooseBinaryDataFormBinaryDataDomain
    {
        /// <summary>
        /// Only start and finish events are declared here; this choose domain has no
        /// InterfaceNeedToUpdateSource event.
        /// </summary>
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;

        event InfoEventHandler NeedToUpdateDBOperationInformation;
        /// <summary>
        /// Takes the same deleted flag and name filter as LoadData in the show domain.
        /// </summary>
        int GetQuantityOfBinaryDataRecords(bool loadDeletedRecords, string nameChars);
        IChooseBinaryDataFormShowBinaryDataDomain IShowDomain{ get;}
    }
}
