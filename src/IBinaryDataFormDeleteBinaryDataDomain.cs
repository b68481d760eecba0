namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides delete procedure for BinaryData
    /// </summary>
    public interface IBinaryDataFormDeleteBinaryDataDomain
    {
        /// <summary>
        /// Takes the int binary data id; the restore domain takes the same kind of id.
        /// </summary>
        void Delete(int binaryDataId);
    }
}
