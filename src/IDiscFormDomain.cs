namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with disc form
    /// </summary>
    public interface IDiscFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        /// <summary>
        /// Save and Clear belong to this form domain, not to the disc domain reached below.
        /// </summary>
        void Save();
        void Clear();
        IDiscFormDiscDomain IDiscDomain { get; }
        IUpdateDiscFormDomain IUpdateDiscFormDomain { get; } 
    }
}
