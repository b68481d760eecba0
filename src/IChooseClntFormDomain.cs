namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with chooseClnt form
    /// </summary>
    public interface IChooseClntFormDomain
    {
        /// <summary>
        /// The choose form domain declares no Save, only Clear.
        /// </summary>
        void Clear();
        IChooseClntFormClntDomain IClntDomain { get;}
    }
}
