namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with ChooseNumber form
    /// </summary>
    public interface IChooseNumberFormDomain
    {
        /// <summary>
        /// The choose form domain declares no Save, only Clear.
        /// </summary>
        void Clear();
        IChooseNumberFormNumbersDomain INumbersDomain { get;}
    }
}
