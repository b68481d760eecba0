/*
 * Contract for loading offers into a table: LoadData takes a row count and filter text and returns
 * an int, Source holds the table, and the column-name properties give the keys for its offer id,
 * disc and bonus offer ids, name, auto-assign, code and delete-flag columns.
 */
using System.Data;
using System.Windows.Forms;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides get-procedure for set of offer
    /// </summary>
    public interface IChooseOfferFormShowOfferDomain
    {
        event MethodInvoker SourceUpdatingWasStarted;
        event MethodInvoker SourceUpdatingWasFinished;

        event InfoEventHandler NeedToUpdateDBOperationInformation;
        int LoadData(int count, string filter);
        DataTable Source{get;}
        string OfferOfferIdColumnName { get; }
        string OfferDiscOfferIdColumnName { get; }
        string OfferBonusOfferIdColumnName { get;}
        string OfferOfferNameColumnName { get; } 
        string OfferAutoAssignColumnName { get; }
        string OfferCodeColumnName { get; } 
        string OfferDelflagColumnName { get;}
    }
}
