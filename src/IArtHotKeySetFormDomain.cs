namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with art hot key set form
    /// </summary>
    public interface IArtHotKeySetFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        /// <summary>
        /// Save and Clear are declared here on the form domain, not on the art hot key set domain
        /// reached below.
        /// </summary>
        void Save();
        void Clear();
        IArtHotKeySetFormArtHotKeySetDomain IArtHotKeySet { get; }
        IUpdateArtHotKeySetFormDomain IUpdateArtHotKeySetFormDomain { get;}
    }
}
