namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with chooseDiscOffer form
    /// </summary>
    public interface IChooseOfferFormDomain
    {
        /// <summary>
        /// The choose form domain declares no Save, only Clear.
        /// </summary>
        void Clear();
        IChooseOfferFormOfferDomain IOffer { get;}
    }
}
