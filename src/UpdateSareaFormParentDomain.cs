/*
 * Groups the eight child domains of the sarea edit form behind one IUpdateSareaFormDomain object.
 * The constructor takes each child ready-made and stores it. The interface properties hand each
 * child out under its own form interface, and the two clear overrides pass the call on to every
 * child in the same fixed order. The class does no loading or editing of its own; that happens on
 * the children the form reaches through these properties.
 */
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdateSareaFormParentDomain : ParentBaseDamain, IUpdateSareaFormDomain
	{
        /// <summary>
        /// Each field holds one child passed to the constructor; none is created or replaced here.
        /// </summary>
        private UpdateSareaFormSareaChildDomain sareaChildDomain;
        private UpdateSareaFormFirmChildDomain firmChildDomain;
        private UpdateSareaFormWarehouseChildDomain warehouseChildDomain;
        private UpdateSareaFormArtHotKeySetChildDomain artHotKeySetChildDomain;
        private UpdateSareaFormCashProfileChildDomain cashProfileChildDomain;
        private UpdateSareaFormPrclevelChildDomain prclevelChildDomain;
        private UpdateSareaFormSareaPrcChildDomain sareaPrcChildDomain;
        private UpdateSareaFormPrnSchemeChildDomain prnSchemeChildDomain;
		
        public UpdateSareaFormParentDomain(UpdateSareaFormSareaChildDomain sareaChildDomain,
            UpdateSareaFormFirmChildDomain firmChildDomain,
            UpdateSareaFormWarehouseChildDomain warehouseChildDomain,
            UpdateSareaFormArtHotKeySetChildDomain artHotKeySetChildDomain,
            UpdateSareaFormCashProfileChildDomain cashProfileChildDomain,
            UpdateSareaFormPrclevelChildDomain prclevelChildDomain,
            UpdateSareaFormSareaPrcChildDomain sareaPrcChildDomain,
            UpdateSareaFormPrnSchemeChildDomain prnSchemeChildDomain)
		{
            this.sareaChildDomain = sareaChildDomain;
            this.firmChildDomain = firmChildDomain;
            this.warehouseChildDomain = warehouseChildDomain;
            this.artHotKeySetChildDomain = artHotKeySetChildDomain;
            this.cashProfileChildDomain = cashProfileChildDomain;
            this.prclevelChildDomain = prclevelChildDomain;
            this.sareaPrcChildDomain = sareaPrcChildDomain;
            this.prnSchemeChildDomain = prnSchemeChildDomain;
        }

        #region IUpdateSareaFormDomain Members

        /// <summary>
        /// Each property returns the stored child typed as its form interface, so the form reaches
        /// a child's behaviour only through that interface.
        /// </summary>
        IUpdateSareaFormSareaDomain IUpdateSareaFormDomain.ISareaDomain
        {
            get{return this.sareaChildDomain;}
        }
        
        IUpdateSareaFormFirmDomain IUpdateSareaFormDomain.IFirmDomain
        {
            get{return this.firmChildDomain;}
        }
        
        IUpdateSareaFormWarehouseDomain IUpdateSareaFormDomain.IWarehouseDomain
        {
            get{return this.warehouseChildDomain;}
        }
        
        IUpdateSareaFormArtHotKeySetDomain IUpdateSareaFormDomain.IArtHotKeySetDomain
        {
            get{return this.artHotKeySetChildDomain;}
        }
        
        IUpdateSareaFormCashProfileDomain IUpdateSareaFormDomain.ICashProfileDomain
        {
            get{return this.cashProfileChildDomain;}
        }
        
        IUpdateSareaFormPrclevelDomain IUpdateSareaFormDomain.IPrclevelDomain
        {
            get{return this.prclevelChildDomain;}
        }
        
        IUpdateSareaFormSareaPrcDomain IUpdateSareaFormDomain.ISareaPrcDomain
        {
            get{return this.sareaPrcChildDomain;}
        }
        
        IUpdateSareaFormPrnSchemeDomain IUpdateSareaFormDomain.IPrnSchemeDomain
        {
            get{return this.prnSchemeChildDomain;}
        }

        #endregion

        /// <summary>
        /// Empties each child's view data, going through the children in the order their fields are
        /// declared.
        /// </summary>
        protected override void ClearDomainSources()
		{
            this.sareaChildDomain.ClearSource();
            this.firmChildDomain.ClearSource();
            this.warehouseChildDomain.ClearSource();
            this.artHotKeySetChildDomain.ClearSource();
            this.cashProfileChildDomain.ClearSource();
            this.prclevelChildDomain.ClearSource();
            this.sareaPrcChildDomain.ClearSource();
            this.prnSchemeChildDomain.ClearSource();
		}

        /// <summary>
        /// Each child clears the main data set tables it uses; an exception thrown by one child
        /// stops the clearing of the children after it.
        /// </summary>
        protected override void ClearDomainsUsedMainDataSetTables()
        {
            this.sareaChildDomain.ClearUsedMainDataSetTables();
            this.firmChildDomain.ClearUsedMainDataSetTables();
            this.warehouseChildDomain.ClearUsedMainDataSetTables();
            this.artHotKeySetChildDomain.ClearUsedMainDataSetTables();
            this.cashProfileChildDomain.ClearUsedMainDataSetTables();
            this.prclevelChildDomain.ClearUsedMainDataSetTables();
            this.sareaPrcChildDomain.ClearUsedMainDataSetTables();
            this.prnSchemeChildDomain.ClearUsedMainDataSetTables();
        }
	}
}
