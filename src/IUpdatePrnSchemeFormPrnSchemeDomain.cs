/*
 * Groups the PrnScheme part of the update form. It offers a lookup of PrnSchemeInfo by name, a
 * show part and an update part, and events for the start and finish of source updating and for
 * database operation info.
 */
using System.Windows.Forms;
using QuaneRen.MP2003.SAManager.Domain;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePrnSchemeFormPrnSchemeDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        PrnSchemeInfo GetPrnSchemeInfo(string prnSchemeName);

        IUpdatePrnSchemeFormShowPrnSchemeDomain IShowDomain { get; }
        IUpdatePrnSchemeFormUpdatePrnSchemeDomain IUpdateDomain { get; }
    }
}
