namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Provides information about the current user and his profile
    /// </summary>
    public interface ICurrentSAUserDomain
    {
        ICurrentSAUserPermissionsDomain Permissions { get; }
        string GetUserName();
        /// <summary>
        /// The profile id comes back as object, so callers must cast it or check its runtime type
        /// before use.
        /// </summary>
        object GetProfileId();
        string GetProfileName();
    }
}
