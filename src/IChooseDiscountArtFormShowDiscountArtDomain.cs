using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides get-procedure for set of discountArt 
    /// </summary>
    public interface IChooseDiscountArtFormShowDiscountArtDomain
    {
        /// <summary>
        /// Takes a quantity; no method here loads deleted rows.
        /// </summary>
        void LoadNotDeletedData( int quantity);
        DataTable Source{get;}
        string DiscOfferIdColumnName { get;}
        string DisckOfferNameColumnName { get;}
    }
}
