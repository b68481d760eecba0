namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides restore procedure for BinaryData
    /// </summary>
    public interface IBinaryDataFormRestoreBinaryDataDomain
    {
        /// <summary>
        /// Takes the same int id as the binary data delete domain.
        /// </summary>
        void Restore(int binaryDataId);
    }
}
