/*
 * The Sarea part of the TxtBin form has only a show part, plus events for source updating and
 * database info.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateTxtBinFormSareaDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        IUpdateTxtBinFormShowSareaDomain IShowDomain { get; }
    }
}
