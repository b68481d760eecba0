namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with clnt form
    /// </summary>
    public interface IClntFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        /// <summary>
        /// Save and Clear belong to this form domain, not to the client domain reached below.
        /// </summary>
        void Save();
        void Clear();
        IClntFormClntDomain IClntDomain { get; }
        IUpdateClntFormDomain IUpdateClntFormDomain { get; }
    }
}
