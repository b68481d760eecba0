/*
 * Provides show and update parts for PrnGrpPrnScheme entries, plus the start, finish and status
 * events shared with the other form sub-domains.
 */
using System.Windows.Forms;


namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrnSchemeFormPrnGrpPrnSchemeDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        IUpdatePrnSchemeFormShowPrnGrpPrnSchemeDomain IShowDomain { get; }
        IUpdatePrnSchemeFormUpdatePrnGrpPrnSchemeDomain IUpdateDomain { get;}
    }
}
