/*
 * Groups the pack edit form's child domain with the parent domains of the unit, offer, PropertyGrp
 * and tare choosing forms and the ExBarc form. Each is exposed through an explicit
 * IUpdatePackFormDomain property. All six arrive through the constructor, and the properties only
 * return them. Clearing reaches just the pack child domain and the ExBarc parent domain. The
 * public ClearSource and ClearUsedMainDataSetTables run the same steps as the protected overrides,
 * for code that holds this object directly.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Summary description for UpdatePackFormParentDomain.
    /// </summary>
    internal class UpdatePackFormParentDomain: ParentBaseDamain, IUpdatePackFormDomain
    {
        private UpdatePackFormPackChildDomain packChildDomain;
        private ChooseUnitParentDomain chooseUnitParentDomain;
        private ExBarcFormParentDomain exBarcFormParentDomain;
        private ChooseOfferFormParentDomain chooseOfferFormParentDomain;
        private ChoosePropertyGrpFormParentDomain choosePropertyGrpFormParentDomain;
        private ChooseTareFormParentDomain chooseTareFormParentDomain;

        public UpdatePackFormParentDomain(UpdatePackFormPackChildDomain packChildDomain,
                                          ChooseUnitParentDomain chooseUnitParentDomain,
                                          ExBarcFormParentDomain exBarcFormParentDomain,
                                          ChooseOfferFormParentDomain chooseOfferFormParentDomain,
                                          ChoosePropertyGrpFormParentDomain choosePropertyGrpFormParentDomain,
                                          ChooseTareFormParentDomain chooseTareFormParentDomain)
        {
            // Assignment order has no effect; the fields are only read later by the properties and
            // clearing methods.
            this.packChildDomain = packChildDomain;
            this.exBarcFormParentDomain = exBarcFormParentDomain;
            this.chooseUnitParentDomain = chooseUnitParentDomain;
            this.chooseOfferFormParentDomain = chooseOfferFormParentDomain;
            this.choosePropertyGrpFormParentDomain = choosePropertyGrpFormParentDomain;
            this.chooseTareFormParentDomain = chooseTareFormParentDomain;
        }

        /// <summary>
        /// Each explicit property returns the stored domain typed as its form interface, with no
        /// copy or check.
        /// </summary>
        IChooseOfferFormDomain IUpdatePackFormDomain.IChooseOfferFormDomain
        {
            get
            {
                return chooseOfferFormParentDomain;
            }

        }

        IUpdatePackFormPackDomain IUpdatePackFormDomain.IPackDomain
        {
            get
            {
                return packChildDomain;
            }
        }

        IChooseUnitFormDomain IUpdatePackFormDomain.IChooseUnitDomain
        {
            get
            {
                return chooseUnitParentDomain;
            }
        }

        IExBarcFormDomain IUpdatePackFormDomain.IExBarcDomain
        {
            get
            {
                return exBarcFormParentDomain;
            }
        }

        IChoosePropertyGrpFormDomain IUpdatePackFormDomain.IChoosePropertyGrpFormDomain
        {
            get
            {
                return choosePropertyGrpFormParentDomain;
            }
        }

        IChooseTareFormDomain IUpdatePackFormDomain.IChooseTareDomain
        {
            get
            {
                return chooseTareFormParentDomain;
            }
        }

        #region Clear() members
        /// <summary>
        /// Pack child first, then the ExBarc domain; the unit, offer, PropertyGrp and tare choosing
        /// domains are not cleared.
        /// </summary>
        protected override void ClearDomainSources()
        {
            this.packChildDomain.ClearSource();
            this.exBarcFormParentDomain.ClearSource();
        }

        protected override void ClearDomainsUsedMainDataSetTables()
        {
            // Clears the MainDataSet tables the pack child uses (UNIT, PACK, PACKPRC) before the
            // ExBarc domain's tables.
            this.packChildDomain.ClearUsedMainDataSetTables();
            this.exBarcFormParentDomain.ClearUsedMainDataSetTables();
        }

        /// <summary>
        /// Public entry point that runs the same step as the protected ClearDomainSources override.
        /// </summary>
        public void ClearSource()
        {
            this.ClearDomainSources();
        }

        /// <summary>
        /// Public entry point that runs the same step as ClearDomainsUsedMainDataSetTables.
        /// </summary>
        public void ClearUsedMainDataSetTables()
        {
            this.ClearDomainsUsedMainDataSetTables();
        }
        #endregion //Clear() members

    }
}
