using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with cashier source
    /// </summary>
    public interface ICashierFormCashierDomain
    {
        /// <summary>
        /// Handlers of these MethodInvoker events receive no arguments.
        /// </summary>
        event MethodInvoker InterfaceNeedToUpdateSource;
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;

        event InfoEventHandler NeedToUpdateDBOperationInformation;
        IPermissions IPermissions { get;}
        ICashierFormShowCashierDomain IShow { get; }
        /// <summary>
        /// Only show and delete are exposed; this domain has no restore member.
        /// </summary>
        ICashierFormDeleteCashierDomain IDelete { get; }
    }
}
