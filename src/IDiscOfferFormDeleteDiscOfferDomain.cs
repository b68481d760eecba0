namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides delete procedure for discOffer
    /// </summary>
    public interface IDiscOfferFormDeleteDiscOfferDomain
    {
        /// <summary>
        /// Takes the int offer id; the restore domain takes the same kind of id.
        /// </summary>
        void Delete(int discOfferId);
    }
}
