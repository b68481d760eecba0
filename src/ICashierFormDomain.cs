namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with cashier form
    /// </summary>
    public interface ICashierFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        /// <summary>
        /// Save and Clear belong to this form domain, not to the cashier domain reached below.
        /// </summary>
        void Save();
        void Clear();
        ICashierFormCashierDomain ICashier { get; }
        IUpdateCashierFormDomain IUpdateCashierFormDomain { get; }
    }
}
