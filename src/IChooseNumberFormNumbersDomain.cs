using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with number source
    /// </summary>
    public interface IChooseNumberFormNumbersDomain
    {
        /// <summary>
        /// Handlers of these MethodInvoker events receive no arguments.
        /// </summary>
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;

        event InfoEventHandler NeedToUpdateDBOperationInformation;
        /// <summary>
        /// Takes the same deleted flag and name filter as LoadData in the show domain.
        /// </summary>
        int GetQuantityOfNumbersRecords(bool loadDeletedRecords, string nameChars);
        IChooseNumberFormShowNumbersDomain IShowDomain{ get;}
    }
}
