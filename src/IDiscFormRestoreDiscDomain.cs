namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides restore procedure for disc
    /// </summary>
    public interface IDiscFormRestoreDiscDomain
    {
        /// <summary>
        /// Takes the same int id as the disc delete domain.
        /// </summary>
        void Restore(int discId);
    }
}
