namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with chooseDiscountArt form
    /// </summary>
    public interface IChooseDiscountArtFormDomain
    {
        /// <summary>
        /// The choose form domain declares no Save, only Clear.
        /// </summary>
        void Clear();
        IChooseDiscountArtFormDiscountArtDomain IDiscountArtDomain { get;}
    }
}
