namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides restore procedure for cashierGrp
    /// </summary>
    public interface ICashierGrpFormRestoreCashierGrpDomain
    {
        /// <summary>
        /// Takes the same int id as the cashier group delete domain.
        /// </summary>
        void Restore(int cashierGrpId);
    }
}
