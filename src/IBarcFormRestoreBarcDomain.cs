namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides restore procedure for barc
    /// </summary>
    public interface IBarcFormRestoreBarcDomain
    {
        /// <summary>
        /// Takes the same int id as the barc delete domain.
        /// </summary>
        void Restore(int barcId);
    }
}
