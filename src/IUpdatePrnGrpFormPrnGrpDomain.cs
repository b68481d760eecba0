/*
 * Combines a PrnGrp lookup by name with show and update parts, along with the start, finish and
 * status events.
 */
using System.Windows.Forms;

using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrnGrpFormPrnGrpDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        PrnGrpInfo GetPrnGrpInfo(string prnGrpName);

        IUpdatePrnGrpFormShowPrnGrpDomain IShowDomain { get; }
        IUpdatePrnGrpFormUpdatePrnGrpDomain IUpdateDomain { get;}
    }
}
