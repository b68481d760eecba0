namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with ChooseString form
    /// </summary>
    public interface IChooseStringFormDomain
    {
        /// <summary>
        /// The choose form domain declares no Save, only Clear.
        /// </summary>
        void Clear();
        IChooseStringFormStringsDomain IStringsDomain { get;}
    }
}
