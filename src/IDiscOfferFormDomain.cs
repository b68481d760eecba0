namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with discOffer form
    /// </summary>
    public interface IDiscOfferFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        /// <summary>
        /// Save and Clear belong to this form domain, not to the offer domain reached below.
        /// </summary>
        void Save();
        void Clear();
        IDiscOfferFormDiscOfferDomain IDiscOfferDomain { get; }
        IUpdateDiscOfferFormDomain IUpdateDiscOfferFormDomain { get; } 
    }
}
