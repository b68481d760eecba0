/*
 * Holds the four child domains of the printer-group update form and hands each out through its
 * interface property. It passes the two cleanup hooks on to every child. The children come from
 * the caller and are kept exactly as given.
 */
using QuaneRen.Globals;


namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for UpdatePrnGrpFormParentDomain.
	/// </summary>
	internal class UpdatePrnGrpFormParentDomain : ParentBaseDamain, IUpdatePrnGrpFormDomain
	{		
		private UpdatePrnGrpFormPrnGrpChildDomain prnGrpChildDomain;
		private UpdatePrnGrpFormSareaChildDomain prnSareaChildDomain;
		private UpdatePrnGrpFormPrnChildDomain prnChildDomain;
		private UpdatePrnGrpFormPrnPrnGrpChildDomain prnPrnGrpChildDomain;


		public UpdatePrnGrpFormParentDomain(UpdatePrnGrpFormPrnGrpChildDomain prnGrpChildDomain,
			UpdatePrnGrpFormSareaChildDomain prnSareaChildDomain, UpdatePrnGrpFormPrnChildDomain prnChildDomain,
			UpdatePrnGrpFormPrnPrnGrpChildDomain prnPrnGrpChildDomain)
		{			
			this.prnGrpChildDomain = prnGrpChildDomain;
			this.prnSareaChildDomain = prnSareaChildDomain;
			this.prnChildDomain = prnChildDomain;
			this.prnPrnGrpChildDomain = prnPrnGrpChildDomain;			
		}		

		#region IUpdatePrnGrpFormDomain Members
		IUpdatePrnGrpFormPrnGrpDomain IUpdatePrnGrpFormDomain.IPrnGrpDomain
		{
			get 
			{
				return this.prnGrpChildDomain;
			}
		}

		IUpdatePrnGrpFormSareaDomain IUpdatePrnGrpFormDomain.ISareaDomain
		{
			get 
			{
				return this.prnSareaChildDomain;
			}
		}		

		IUpdatePrnGrpFormPrnDomain IUpdatePrnGrpFormDomain.IPrnDomain
		{
			get 
			{
				return this.prnChildDomain;
			}
		}

		IUpdatePrnGrpFormPrnPrnGrpDomain IUpdatePrnGrpFormDomain.IPrnPrnGrpDomain
		{
			get 
			{
				return this.prnPrnGrpChildDomain;
			}
		}

		#endregion
	
		/// <summary>
		/// Nulls each child's cached display source; the mainDataSet tables are cleared separately
		/// by the method below.
		/// </summary>
		protected override void ClearDomainSources()
		{
			this.prnGrpChildDomain.ClearSource();
			this.prnSareaChildDomain.ClearSource();	
			this.prnChildDomain.ClearSource();		
			this.prnPrnGrpChildDomain.ClearSource();
		}

		/// <summary>
		/// Empties the mainDataSet tables the children stage rows in: PRNGRP, PRN and PRNPRNGRP.
		/// The sarea child's override does nothing because it keeps no rows there.
		/// </summary>
		protected override void ClearDomainsUsedMainDataSetTables()
		{
			this.prnGrpChildDomain.ClearUsedMainDataSetTables();
			this.prnSareaChildDomain.ClearUsedMainDataSetTables();
			this.prnChildDomain.ClearUsedMainDataSetTables();
			this.prnPrnGrpChildDomain.ClearUsedMainDataSetTables();			
		}	
	}
}
