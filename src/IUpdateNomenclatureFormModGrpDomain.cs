/*
 * Exposes only a show part for ModGrp data on this form, plus the start, finish and status events.
 */
using System.Windows.Forms;


namespace QuaneRen.MP2003.SAManager.Domain
{
    public interface IUpdateNomenclatureFormModGrpDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        IUpdateNomenclatureFormShowModGrpDomain IShowDomain { get;}
    }
}
