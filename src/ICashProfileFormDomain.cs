namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with cashProfile form
    /// </summary>
    public interface ICashProfileFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        /// <summary>
        /// Save and Clear belong to this form domain, not to the cash profile domain reached below.
        /// </summary>
        void Save();
        void Clear();
        ICashProfileFormCashProfileDomain ICashProfileDomain { get; }
        IUpdateCashProfileFormDomain IUpdateCashProfileFormDomain { get; }
    }
}
