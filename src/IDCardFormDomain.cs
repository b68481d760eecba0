namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with DCard form
    /// </summary>
    public interface IDCardFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        /// <summary>
        /// Save and Clear belong to this form domain, not to the card domain reached below.
        /// </summary>
        void Save();
        void Clear();
        IDCardFormDCardDomain IDCardDomain { get; }
        IUpdateDCardFormDomain IUpdateDCardFormDomain { get; }
    }
}
