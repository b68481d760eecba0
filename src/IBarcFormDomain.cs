namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides work with barc form
    /// </summary>
    public interface IBarcFormDomain
    {
        event InfoEventHandler NeedToUpdateDBOperationInformation;
        void Save();
        void Clear();
        /// <summary>
        /// Save and Clear belong to this form domain, not to the barc domain reached here.
        /// </summary>
        IBarcFormBarcDomain IBarc { get; }
        IUpdateBarcFormDomain IUpdateBarcFormDomain { get;}

    }
}
