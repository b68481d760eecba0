namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides restore procedure for discOffer
    /// </summary>
    public interface IDiscOfferFormRestoreDiscOfferDomain
    {
        /// <summary>
        /// Takes the same int id as the offer delete domain.
        /// </summary>
        void Restore(int discOfferId);
    }
}
