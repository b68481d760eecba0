/*
 * Combines a ModGrp lookup by name with show and update parts, along with the start, finish and
 * status events found on the sibling sub-domains.
 */
using System.Windows.Forms;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateModGrpFormModGrpDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        ModGrpInfo GetModGrpInfo(string modGrpName);

        IUpdateModGrpFormShowModGrpDomain IShowDomain { get;}
        IUpdateModGrpFormUpdateModGrpDomain IUpdateDomain { get; }
    }
}
