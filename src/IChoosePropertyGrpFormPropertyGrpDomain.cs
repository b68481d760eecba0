using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with list of property groups
    /// </summary>
    public interface IChoosePropertyGrpFormPropertyGrpDomain
    {
        /// <summary>
        /// This choose domain also declares InterfaceNeedToUpdateSource, which the other choose
        /// domains lack.
        /// </summary>
        event MethodInvoker InterfaceNeedToUpdateSource;
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;

        event InfoEventHandler NeedToUpdateDBOperationInformation;
        /// <summary>
        /// Takes the same deleted flag and name filter as LoadData in the show domain.
        /// </summary>
        int GetQuantityOfPropertyGrpRecords(bool loadDeletedRecords, string nameChars);
        IChoosePropertyGrpFormShowPropertyGrpDomain IShowDomain { get;}
    }
}
