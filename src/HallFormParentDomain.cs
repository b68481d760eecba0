/*
 * Exposes the hall child domain and the UpdateHallForm parent domain through IHallFormDomain, and
 * routes both clear steps to the hall child only.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Родительский класс слоя Domain для формы HallForm
    /// </summary>
    internal class HallFormParentDomain : ParentBaseDamain, IHallFormDomain
    {
        private HallFormHallChildDomain hallFormHallDomain;
        private UpdateHallFormParentDomain updateHallFormParentDomain;

        public HallFormParentDomain(HallFormHallChildDomain hallFormHallDomain, 
                                    UpdateHallFormParentDomain updateHallFormParentDomain)
        {
            this.hallFormHallDomain = hallFormHallDomain;
            this.updateHallFormParentDomain = updateHallFormParentDomain;
        }

        #region Члены IHallFormDomain

        IHallFormHallDomain IHallFormDomain.IHallDomain
        {
            get
            {
                return this.hallFormHallDomain;
            }
        }

        IUpdateHallFormDomain IHallFormDomain.IUpdateHallFormDomain
        {
            get
            {
                return this.updateHallFormParentDomain;
            }
        }

        #endregion

        /// <summary>
        /// Only the hall child is cleared here; the UpdateHallForm parent domain is not touched by
        /// either clear method.
        /// </summary>
        protected override void ClearDomainSources()
        {
            this.hallFormHallDomain.ClearSource();
        }

        protected override void ClearDomainsUsedMainDataSetTables()
        {
            this.hallFormHallDomain.ClearUsedMainDataSetTables();
        }
    }
}
