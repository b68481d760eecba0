/*
 * Pairs a hall show part with an update part, plus two parameterless events whose names mark the
 * start and end of a source update.
 */
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateHallFormHallDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        IUpdateHallFormShowHallDomain IShowDomain { get;}
        IUpdateHallFormUpdateHallDomain IUpdateDomain { get;}
    }
}
