namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Provides delete procedure for extra barcode in pack
    /// </summary>
    public interface IExBarcFormDeleteExBarcDomain
    {
        /// <summary>
        /// Takes the extra barcode id, not the pack id that GetExBarcSource takes.
        /// </summary>
        void DeleteExbarc( int exBarcId);

    }
}
