/*
 * Groups the unit parts of its form: show, add and modify, plus a UnitInfo lookup by unit name.
 * Events cover the start and finish of source updating and database operation info.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateUnitFormUnitDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        UnitInfo GetUnitInfo(string unitName);

        IUpdateUnitFormShowUnitDomain IShowDomain { get; }
        IUpdateUnitFormAddUnitDomain IAddDomain { get; }
        IUpdateUnitFormModifyUnitDomain IModifyDomain { get; }
    }
}
