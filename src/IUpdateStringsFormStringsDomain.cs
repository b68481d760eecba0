/*
 * Groups the strings parts of its form: show, add and modify, plus a StringsInfo lookup by string
 * name. Events cover the start and finish of source updating and database operation info.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateStringsFormStringsDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        StringsInfo GetStringsInfoByStringName(string stringName);

        IUpdateStringsFormShowStringsDomain IShowDomain { get; }
        IUpdateStringsFormAddStringsDomain IAddDomain { get; }
        IUpdateStringsFormModifyStringsDomain IModifyDomain { get; }
    }
}
