namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides delete procedure for cashProfile
    /// </summary>
    public interface ICashProfileFormDeleteCashProfileDomain
    {
        /// <summary>
        /// Takes the int cash profile id; the restore domain takes the same kind of id.
        /// </summary>
        void Delete(int cashProfileId);
    }
}
