namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides delete procedure for cashier
    /// </summary>
    public interface ICashierFormDeleteCashierDomain
    {
        /// <summary>
        /// Takes the int cashier id.
        /// </summary>
        void Delete(int cashierId);
    }
}
