namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with clntGrp form
    /// </summary>
    public interface IClntGrpFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        /// <summary>
        /// Save and Clear belong to this form domain, not to the client group domain reached below.
        /// </summary>
        void Save();
        void Clear();
        IClntGrpFormClntGrpDomain IClntGrpDomain { get; }
        IUpdateClntGrpFormDomain IUpdateClntGrpFormDomain { get; }
    }
}
