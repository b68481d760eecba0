namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides restore-procedure for art hot key set
    /// </summary>
    public interface IArtHotKeySetFormRestoreArtHotKeySetDomain
    {
        /// <summary>
        /// Takes the same int id that the delete domain takes for a set.
        /// </summary>
        void Restore(int artHotKeySetId);
    }
}
