/*
 * Exposes only a show part for PrcLevel data on this form, plus the start, finish and status
 * events.
 */
using System.Windows.Forms;


namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateNomenclatureFormPrcLevelDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        IUpdateNomenclatureFormShowPrcLevelDomain IShowDomain { get; }
    }
}
