namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents type of object which provides delete procedure for barc
    /// </summary>
    public interface IBarcFormDeleteBarcDomain
    {
        /// <summary>
        /// Takes the int barc id; the restore domain takes the same kind of id.
        /// </summary>
        void Delete(int barcId);
    }
}
