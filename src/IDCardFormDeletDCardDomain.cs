namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides delete procedure for DCard
    /// </summary>
    public interface IDCardFormDeletDCardDomain
    {
        /// <summary>
        /// Unlike the other delete domains, the card id is passed as a string, not an int.
        /// </summary>
        void Delete(string dCardId);
    }
}
