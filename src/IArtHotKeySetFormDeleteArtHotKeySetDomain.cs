namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides delete-procedure for art hot key set
    /// </summary>
    public interface IArtHotKeySetFormDeleteArtHotKeySetDomain
    {
        /// <summary>
        /// Takes the numeric set id, the same kind of id that the restore domain takes.
        /// </summary>
        void Delete(int artHotKeySetId);
    }
}
