namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with chooseBinaryData form
    /// </summary>
    public interface IChooseBinaryDataFormDomain
    {
        /// <summary>
        /// The choose form domain declares no Save, only Clear.
        /// </summary>
        void Clear();
        IChooseBinaryDataFormBinaryDataDomain IBinaryDataDomain { get;}
    }
}
