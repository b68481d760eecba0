namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides delete procedure for disc
    /// </summary>
    public interface IDiscFormDeleteDiscDomain
    {
        /// <summary>
        /// Takes the int disc id; the restore domain takes the same kind of id.
        /// </summary>
        void Delete(int discId);
    }
}
