namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with chooseClntGrp form
    /// </summary>
    public interface IChooseClntGrpFormDomain
    {
        /// <summary>
        /// The choose form domain declares no Save, only Clear.
        /// </summary>
        void Clear();
        IChooseClntGrpFormClntGrpDomain IClntGrpDomain { get;}
    }
}
