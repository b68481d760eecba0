namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with chooseUnit form
    /// </summary>
    public interface IChooseUnitFormDomain
    {
        /// <summary>
        /// The choose form domain declares no Save, only Clear.
        /// </summary>
        void Clear();
        IChooseUnitFormUnitDomain IUnitDomain { get;}
    }
}
