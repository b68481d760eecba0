namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with BinaryData form
    /// </summary>
    public interface IBinaryDataFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        /// <summary>
        /// Save and Clear belong to this form domain, not to the binary data domain reached below.
        /// </summary>
        void Save();
        void Clear();
        IBinaryDataFormBinaryDataDomain IBinaryDataDomain { get;}
        IUpdateBinaryDataFormDomain IUpdateBinaryDataFormDomain { get;}
    }
}
