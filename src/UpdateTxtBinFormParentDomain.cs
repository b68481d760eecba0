using System.Data.SqlTypes;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// The UpdateTxtBinForm parent domain class.
	/// </summary>
	internal class UpdateTxtBinFormParentDomain : ParentBaseDamain, IUpdateTxtBinFormDomain
	{
		/// <summary>
		/// The UpdateTxtBinForm txtBin child domain.
		/// </summary>
		private UpdateTxtBinFormTxtBinChildDomain	txtBinChildDomain;
		
		/// <summary>
		/// The UpdateTxtBinForm sarea child domain.
		/// </summary>
		private UpdateTxtBinFormSareaChildDomain	sareaChildDomain;
			
		/// <summary>
		/// The UpdateTxtBinForm sareaTxtBin child domain.
		/// </summary>
		private UpdateTxtBinFormSareaTxtBinChildDomain	sareaTxtBinChildDomain;
		
		/// <summary>
		/// The constructor.
		/// </summary>
		public UpdateTxtBinFormParentDomain(UpdateTxtBinFormTxtBinChildDomain			txtBinChildDomain, 
											UpdateTxtBinFormSareaChildDomain		sareaChildDomain, 
											UpdateTxtBinFormSareaTxtBinChildDomain	sareaTxtBinChildDomain)
		{
			// Child domains are held as given and returned unchanged by the interface properties
			// below.
			this.txtBinChildDomain		= txtBinChildDomain;
			this.sareaChildDomain		= sareaChildDomain;
			this.sareaTxtBinChildDomain	= sareaTxtBinChildDomain;
		}

		#region IUpdateTxtBinFormDomain Members
		
		/// <summary>
		/// An interface to the txtBinChildDomain domain.
		/// </summary>
		IUpdateTxtBinFormTxtBinDomain IUpdateTxtBinFormDomain.ITxtBinDomain
		{
			// Explicit implementation, reachable only through IUpdateTxtBinFormDomain.
			get
			{
				return txtBinChildDomain;
			}
		}
		
		/// <summary>
		/// An interface to the sareaChildDomain domain.
		/// </summary>
		IUpdateTxtBinFormSareaDomain IUpdateTxtBinFormDomain.ISareaDomain
		{
			get
			{
				return sareaChildDomain;
			}
		}
		
		/// <summary>
		/// An interface to the sareaTxtBinChildDomain domain.
		/// </summary>
		IUpdateTxtBinFormSareaTxtBinDomain IUpdateTxtBinFormDomain.ISareaTxtBinDomain
		{
			get
			{
				return sareaTxtBinChildDomain;
			}
		}

		#endregion

		#region ParentBaseDomain Members
		
		/// <summary>
		/// Clears the sources of the domain's child domains.
		/// </summary>
		protected override void ClearDomainSources()
		{
			// Drops only the children's own sources; the mainDataSet tables TXTBIN and SAREATXTBIN
			// are cleared separately by ClearDomainsUsedMainDataSetTables.
			txtBinChildDomain.ClearSource();
			sareaChildDomain.ClearSource();
			sareaTxtBinChildDomain.ClearSource();
		}
		
		/// <summary>
		/// Clears the domain's child domains used MainDataSet tables.
		/// </summary>
		protected override void ClearDomainsUsedMainDataSetTables()
		{
			// The sarea child clears nothing here, since its table is never merged into
			// mainDataSet.
			txtBinChildDomain.ClearUsedMainDataSetTables();
			sareaChildDomain.ClearUsedMainDataSetTables();
			sareaTxtBinChildDomain.ClearUsedMainDataSetTables();
		}

		#endregion
	}
}
