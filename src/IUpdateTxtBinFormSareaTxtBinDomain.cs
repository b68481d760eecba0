/*
 * The SareaTxtBin part of the TxtBin form has show and update parts. Events cover the start and
 * finish of source updating and database operation info.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateTxtBinFormSareaTxtBinDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        IUpdateTxtBinFormShowSareaTxtBinDomain IShowDomain { get; }
        IUpdateTxtBinFormUpdateSareaTxtBinDomain IUpdateDomain { get; }
    }
}
