namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with chooseDiscountClient form
    /// </summary>
    public interface IChooseDiscountClientFormDomain
    {
        /// <summary>
        /// The choose form domain declares no Save, only Clear.
        /// </summary>
        void Clear();
        IChooseDiscountClientFormDiscountClientDomain IDiscountClientDomain { get;}
    }
}
