/*
 * Groups the str property parts of the PropertyGrp form: show, modify and add, plus a StringsInfo
 * lookup by string id. Events report when source updating starts and finishes, and carry database
 * operation info.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePropertyGrpFormStrPropertyDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        StringsInfo GetStringsInfo(int stringId);

        IUpdatePropertyGrpFormShowStrPropertyDomain IShowDomain { get; }
        IUpdatePropertyGrpFormModifyStrPropertyDomain IModifyDomain { get; }
        IUpdatePropertyGrpFormAddStrPropertyDomain IAddDomain { get; }
    }
}
