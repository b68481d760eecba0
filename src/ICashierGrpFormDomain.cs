namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with cashierGrp form
    /// </summary>
    public interface ICashierGrpFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        /// <summary>
        /// Save and Clear belong to this form domain, not to the cashier group domain reached
        /// below.
        /// </summary>
        void Save();
        void Clear();
        ICashierGrpFormCashierGrpDomain ICashierGrpDomain { get; }
        IUpdateCashierGrpFormDomain IUpdateCashierGrpFormDomain { get; }
    }
}
