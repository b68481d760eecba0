using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides get-procedure for set of discount client
    /// </summary>
    public interface IChooseDiscountClientFormShowDiscountClientDomain
    {
        /// <summary>
        /// Takes a quantity; no method here loads deleted rows.
        /// </summary>
        void LoadNotDeletedData(int quantity);
        DataTable Source{get;}
        string DiscIdColumnName { get;}
        string DisckNameColumnName { get;}
    }
}
