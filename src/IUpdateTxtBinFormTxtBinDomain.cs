/*
 * Groups the TxtBin parts of its form: show and update. Events cover the start and finish of
 * source updating and database operation info.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateTxtBinFormTxtBinDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        IUpdateTxtBinFormShowTxtBinDomain IShowDomain { get; }
        IUpdateTxtBinFormUpdateTxtBinDomain IUpdateDomain { get; }
    }
}
