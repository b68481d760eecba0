/*
 * Contract a form uses for clients: source-update and database-info events, a filtered record
 * count, an import that takes an owner form and a splash shower, permissions, and show and delete
 * parts, with no restore part.
 */
using System.Windows.Forms;

using QuaneRen.MP2003.SAManager.Domain.Import;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Provides work with Clnt data
    /// </summary>
    public interface IClntFormClntDomain
    {
        event MethodInvoker InterfaceNeedToUpdateSource;
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;

        event InfoEventHandler NeedToUpdateDBOperationInformation;
        int GetNumberOfClntRecords(string filter);
        void Import(Form owner, ISplashShower splashShower);
        IPermissions IPermissions { get;}
        IClntFormShowClntDomain IShowDomain { get;}
        IClntFormDeleteClntDomain IDeleteDomain { get; }
    }
}
