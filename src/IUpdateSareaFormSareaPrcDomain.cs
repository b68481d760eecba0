/*
 * The SareaPrc part of the Sarea form has show, add and delete parts. Add and delete each take a
 * single Sarea id and prc level pair. Events report source updating and database info.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateSareaFormSareaPrcDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        IUpdateSareaFormShowSareaPrcDomain IShowDomain { get; }
        IUpdateSareaFormAddSareaPrcDomain IAddDomain { get; }
        IUpdateSareaFormDeleteSareaPrcDomain IDeleteDomain { get; }
    }
}
