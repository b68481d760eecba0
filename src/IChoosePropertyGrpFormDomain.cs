namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with certain property group form
    /// </summary>
    public interface IChoosePropertyGrpFormDomain
    {
        /// <summary>
        /// This choose form domain also declares its own DB operation event next to Clear.
        /// </summary>
        event InfoEventHandler NeedToUpdateDBOperationInformation;

        void Clear();
        IChoosePropertyGrpFormPropertyGrpDomain IPropertyGrpDomain { get; }
    }
}
