/*
 * Groups the bin property parts of the PropertyGrp form: show, modify and add, plus a
 * BinaryDataInfo lookup by id. Events report when source updating starts and finishes, and carry
 * database operation info.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdatePropertyGrpFormBinPropertyDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        BinaryDataInfo GetBinaryDataInfo(int binaryDataId);

        IUpdatePropertyGrpFormShowBinPropertyDomain IShowDomain { get; }
        IUpdatePropertyGrpFormModifyBinPropertyDomain IModifyDomain { get; }
        IUpdatePropertyGrpFormAddBinPropertyDomain IAddDomain { get; }
    }
}
