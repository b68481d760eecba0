using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with clntGrp source
    /// </summary>
    public interface IChooseClntGrpFormClntGrpDomain
    {
        /// <summary>
        /// Only start and finish events are declared here, and their handlers receive no arguments.
        /// </summary>
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;

        event InfoEventHandler NeedToUpdateDBOperationInformation;

        IChooseClntGrpFormShowClntGrpDomain IShowDomain { get;}
    }
}
