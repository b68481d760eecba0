/*
 * Gathers the domains used by the hall edit form and hands each out through IUpdateHallFormDomain:
 * hall, sarea, place, print scheme, and the place edit form's parent domain. Clearing of sources
 * and of mainDataSet tables is forwarded to four of them, hall, sarea, place and print scheme, in
 * that order.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Родительский класс слоя Domain для формы UpdateHallForm
    /// </summary>
    internal class UpdateHallFormParentDomain : ParentBaseDamain, IUpdateHallFormDomain
    {
        #region Поля

        /// <summary>
        /// Exposed through IUpdatePlaceFormDomain, but not cleared by either clear method below.
        /// </summary>
        private UpdatePlaceFormParentDomain placeFormParentDomain;
        private UpdateHallFormHallChildDomain hallFormHallChildDomain;
        private UpdateHallFormSareaChildDomain hallFormSareaChildDomain;
        private UpdateHallFormPlaceChildDomain hallFormPlaceChildDomain;
        private UpdateHallFormPrnSchemeChildDomain prnSchemeChildDomain;

        #endregion

        public UpdateHallFormParentDomain(// Дочерние классы 
                                          UpdateHallFormHallChildDomain hallFormHallChildDomain,
                                          UpdateHallFormSareaChildDomain hallFormSareaChildDomain,
                                          UpdateHallFormPlaceChildDomain hallFormPlaceChildDomain,
                                          UpdatePlaceFormParentDomain placeFormParentDomain,
                                          UpdateHallFormPrnSchemeChildDomain prnSchemeChildDomain)
        {
            // Дочерние классы 
            this.hallFormHallChildDomain = hallFormHallChildDomain;
            this.hallFormSareaChildDomain = hallFormSareaChildDomain;
            this.hallFormPlaceChildDomain = hallFormPlaceChildDomain;
            this.placeFormParentDomain = placeFormParentDomain;
            this.prnSchemeChildDomain = prnSchemeChildDomain;
        }

        #region IUpdateHallFormDomain members

        IUpdateHallFormHallDomain IUpdateHallFormDomain.IHallDomain
        {
            get { return this.hallFormHallChildDomain; }
        }

        IUpdateHallFormSareaDomain IUpdateHallFormDomain.ISareaDomain
        {
            get { return this.hallFormSareaChildDomain; }
        }

        IUpdateHallFormPlaceDomain IUpdateHallFormDomain.IPlaceDomain
        {
            get { return this.hallFormPlaceChildDomain; }
        }

        IUpdatePlaceFormDomain IUpdateHallFormDomain.IUpdatePlaceFormDomain
        {
            get { return this.placeFormParentDomain; }
        }

        IUpdateHallFormPrnSchemeDomain IUpdateHallFormDomain.IPrnSchemeDomain
        {
            get { return this.prnSchemeChildDomain; }
        }

        #endregion

        /// <summary>
        /// Each of the four child domains drops its own source data; the place form domain is left
        /// alone.
        /// </summary>
        protected override void ClearDomainSources()
        {
            this.hallFormHallChildDomain.ClearSource();
            this.hallFormSareaChildDomain.ClearSource();
            this.hallFormPlaceChildDomain.ClearSource();
            this.prnSchemeChildDomain.ClearSource();
        }

        /// <summary>
        /// Each child clears the mainDataSet tables it uses. For the hall child this empties HALL,
        /// discarding loaded rows together with any pending edits in them.
        /// </summary>
        protected override void ClearDomainsUsedMainDataSetTables()
        {
            this.hallFormHallChildDomain.ClearUsedMainDataSetTables();
            this.hallFormSareaChildDomain.ClearUsedMainDataSetTables();
            this.hallFormPlaceChildDomain.ClearUsedMainDataSetTables();
            this.prnSchemeChildDomain.ClearUsedMainDataSetTables();
        }
    }
}
