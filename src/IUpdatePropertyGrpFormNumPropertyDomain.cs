/*
 * Groups the num property parts of the PropertyGrp form: show, modify and add, plus a NumbersInfo
 * lookup by number id. Events report when source updating starts and finishes, and carry database
 * operation info.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePropertyGrpFormNumPropertyDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        NumbersInfo GetNumberInfo(int numberId);
       
        IUpdatePropertyGrpFormShowNumPropertyDomain IShowDomain { get; }
        IUpdatePropertyGrpFormModifyNumPropertyDomain IModifyDomain { get; }
        IUpdatePropertyGrpFormAddNumPropertyDomain IAddDomain { get; }        
    }
}
