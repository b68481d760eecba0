/*
 * Contract for the input-device list: a database-info event, parameterless start and finish events
 * around loading, and the show part.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IChooseInputDeviceFormInputDevicesDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        IChooseInputDeviceFormShowInputDevicesDomain IShowDomain { get;}
    }
}
