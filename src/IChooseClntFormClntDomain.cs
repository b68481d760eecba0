using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with clnt source
    /// </summary>
    public interface IChooseClntFormClntDomain
    {
        /// <summary>
        /// Only start and finish events are declared here, and their handlers receive no arguments.
        /// </summary>
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;

        event InfoEventHandler NeedToUpdateDBOperationInformation;
        /// <summary>
        /// Takes the same filter string that LoadData in the show domain takes.
        /// </summary>
        int GetNumberOfClntRecords(string filter);
        IChooseClntFormShowClntDomain IShowDomain{get;}
    }
}
