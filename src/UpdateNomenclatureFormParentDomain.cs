/*
 * Groups the child domains that the nomenclature update form uses (nomenclature, TaxGrp, offer,
 * PrcLevel and ModGrp) with the pack update form's parent domain. It exposes each one through an
 * explicit IUpdateNomenclatureFormDomain property. All parts arrive through the constructor and
 * the properties only hand them back, so the form reaches every domain through this one object.
 * The two clearing overrides forward to the five child domains in a fixed order; the pack form's
 * parent domain is handed out but left out of both.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Summary description for UpdateNomenclatureFormParentDomain.
    /// </summary>
    internal class UpdateNomenclatureFormParentDomain: ParentBaseDamain,
    IUpdateNomenclatureFormDomain
    {
        /// <summary>
        /// Set once in the constructor and never replaced; the clearing overrides call into each of
        /// these, so a null child would throw there.
        /// </summary>
        private UpdateNomenclatureFormNomenclatureChildDomain nomenclatureChildDomain;
        private UpdateNomenclatureFormTaxGrpChildDomain       taxGrpChildDomain;
        private UpdateNomenclatureFormOfferChildDomain offerChildDomain;
        private UpdateNomenclatureFormPrcLevelChildDomain prcLevelChildDomain;

        /// <summary>
        /// Exposed only through the IUpdatePackFormDomain property below and not cleared by this
        /// class.
        /// </summary>
        private UpdatePackFormParentDomain			updatePackFormParentDomain;

        private UpdateNomenclatureFormModGrpChildDomain modGrpDomain;

        public UpdateNomenclatureFormParentDomain(UpdateNomenclatureFormNomenclatureChildDomain nomenclatureChildDomain,
                                                  UpdateNomenclatureFormTaxGrpChildDomain taxGrpChildDomain,
                                                  UpdateNomenclatureFormOfferChildDomain offerChildDomain,
                                                  UpdateNomenclatureFormPrcLevelChildDomain prcLevelChildDomain,
                                                  UpdateNomenclatureFormModGrpChildDomain modGrpDomain,
                                                  UpdatePackFormParentDomain updatePackFormParentDomain)
        {
            this.nomenclatureChildDomain = nomenclatureChildDomain;
            this.taxGrpChildDomain = taxGrpChildDomain;
            this.offerChildDomain     = offerChildDomain;
            this.prcLevelChildDomain   = prcLevelChildDomain;
            this.modGrpDomain = modGrpDomain;
           
            this.updatePackFormParentDomain = updatePackFormParentDomain;
        }

        /// <summary>
        /// Each explicit property returns the stored object typed as its form interface, so callers
        /// see only that contract and not the concrete class.
        /// </summary>
        IUpdateNomenclatureFormNomenclatureDomain IUpdateNomenclatureFormDomain.INomenclatureDomain
        {
            get
            {
                return nomenclatureChildDomain;
            }
        }

        IUpdateNomenclatureFormTaxGrpDomain IUpdateNomenclatureFormDomain.ITaxGrpDomain
        {
            get
            {
                return taxGrpChildDomain;
            }
        }

        IUpdateNomenclatureFormOfferDomain IUpdateNomenclatureFormDomain.IOfferDomain
        {
            get
            {
                return offerChildDomain;
            }
        }

        IUpdateNomenclatureFormPrcLevelDomain IUpdateNomenclatureFormDomain.IPrcLevelDomain
        {
            get
            {
                return prcLevelChildDomain;
            }
        }

        IUpdateNomenclatureFormModGrpDomain IUpdateNomenclatureFormDomain.IModGrpDomain
        {
            get
            {
                return modGrpDomain;
            }
        }

        IUpdatePackFormDomain IUpdateNomenclatureFormDomain.IUpdatePackFormDomain
        {
            get
            {
                return updatePackFormParentDomain;
            }
        }

        #region Clear() members
        /// <summary>
        /// Overrides the base-class hook by asking each of the five children to empty its own
        /// source data, in the same order as the fields are declared.
        /// </summary>
        protected override void ClearDomainSources()
        {
            this.nomenclatureChildDomain.ClearSource();
            this.taxGrpChildDomain.ClearSource();
            this.offerChildDomain.ClearSource();
            this.prcLevelChildDomain.ClearSource();
            this.modGrpDomain.ClearSource();
        }

        /// <summary>
        /// Same five children, same order, this time for the MainDataSet tables each child uses;
        /// updatePackFormParentDomain is not included.
        /// </summary>
        protected override void ClearDomainsUsedMainDataSetTables()
        {
            this.nomenclatureChildDomain.ClearUsedMainDataSetTables();
            this.taxGrpChildDomain.ClearUsedMainDataSetTables();
            this.offerChildDomain.ClearUsedMainDataSetTables();
            this.prcLevelChildDomain.ClearUsedMainDataSetTables();
            this.modGrpDomain.ClearUsedMainDataSetTables();
        }
        #endregion //Clear() members

    }
}
