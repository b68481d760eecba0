namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides delete procedure for cashierGrp
    /// </summary>
    public interface ICashierGrpFormDeleteCashierGrpDomain
    {
        /// <summary>
        /// Takes the int cashier group id; the restore domain takes the same kind of id.
        /// </summary>
        void Delete(int cashierGrpId);
    }
}
