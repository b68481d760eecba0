/*
 * Groups the PropertyGrp parts of its form: show, add, modify and restore, plus a PropertyGrpInfo
 * lookup by name. Events mark when source updating starts and finishes, and carry database
 * operation info.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePropertyGrpFormPropertyGrpDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        PropertyGrpInfo GetPropertyGrpInfoByPropertyGrpName(string propertyGrpName);

        IUpdatePropertyGrpFormShowPropertyGrpDomain IShowDomain { get; }
        IUpdatePropertyGrpFormAddPropertyGrpDomain IAddDomain { get; }
        IUpdatePropertyGrpFormModifyPropertyGrpDomain IModifyDomain { get; }
        IUpdatePropertyGrpFormRestorePropertyGrpDomain IRestoreDomain { get; }
    }
}
