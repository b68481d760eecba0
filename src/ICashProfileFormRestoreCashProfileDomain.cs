namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides restore procedure for cashProfile
    /// </summary>
    public interface ICashProfileFormRestoreCashProfileDomain
    {
        /// <summary>
        /// Takes the same int id as the cash profile delete domain.
        /// </summary>
        void Restore(int cashProfileId);
    }
}
