/*
 * Parent domain of the cash profile update form. It holds seven child domains: one for the profile
 * itself, one each for its SPvg, BPvg, Pvg, color and key rows, and one for the syslog profile.
 * Each child is exposed to the form through an interface property. Both clear hooks fan out to all
 * seven children in the same order, so a single clear on the parent resets every child's form data
 * and the MainDataSet tables it uses.
 */
using QuaneRen.MP2003.SAManager.Domain;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdateCashProfileFormParentDomain: ParentBaseDamain,
		IUpdateCashProfileFormDomain
	{
		#region Constructor.
		/// <summary>
		/// The children are stored as given without a null check. A null child would be returned as
		/// null by its property and would make the clear hooks throw.
		/// </summary>
		public UpdateCashProfileFormParentDomain(UpdateCashProfileFormCashProfileChildDomain cashProfileChildDomain,
			UpdateCashProfileFormCashProfileSPvgChildDomain cashProfileSPvgChildDomain,
			UpdateCashProfileFormCashProfileBPvgChildDomain cashProfileBPvgChildDomain,
			UpdateCashProfileFormCashProfilePvgChildDomain cashProfilePvgChildDomain,
			UpdateCashProfileFormCashProfileColorChildDomain cashProfileColorChildDomain,
			UpdateCashProfileFormCashProfileKeyChildDomain cashProfileKeyChildDomain,
			UpdateCashProfileFormSysLogProfileChildDomain sysLogProfileChildDomain)
		{
			this.cashProfileChildDomain = cashProfileChildDomain;
			this.cashProfileSPvgChildDomain = cashProfileSPvgChildDomain;
			this.cashProfileBPvgChildDomain = cashProfileBPvgChildDomain;
			this.cashProfilePvgChildDomain = cashProfilePvgChildDomain;
			this.cashProfileColorChildDomain = cashProfileColorChildDomain;
			this.cashProfileKeyChildDomain = cashProfileKeyChildDomain;
			this.sysLogProfileChildDomain = sysLogProfileChildDomain;
		}
		
		#endregion 


		#region IUpdateCashProfileFormDomain Members
		
		/// <summary>
		/// Each property returns a concrete child typed as its form interface, so the form works
		/// only with the interfaces.
		/// </summary>
		IUpdateCashProfileFormCashProfileDomain IUpdateCashProfileFormDomain.ICashProfileDomain
		{
			get{ return cashProfileChildDomain; }
		}

		IUpdateCashProfileFormCashProfileSPvgDomain IUpdateCashProfileFormDomain.ICashProfileSPvgDomain
		{
			get{ return cashProfileSPvgChildDomain; }
		}

		IUpdateCashProfileFormCashProfileBPvgDomain IUpdateCashProfileFormDomain.ICashProfileBPvgDomain
		{
			get{ return cashProfileBPvgChildDomain; }
		}
		
		IUpdateCashProfileFormCashProfilePvgDomain IUpdateCashProfileFormDomain.ICashProfilePvgDomain
		{
			get{ return cashProfilePvgChildDomain; }
		}
		
		IUpdateCashProfileFormCashProfileColorDomain IUpdateCashProfileFormDomain.ICashProfileColorDomain
		{
			get{ return cashProfileColorChildDomain; }
		}
		
		IUpdateCashProfileFormCashProfileKeyDomain IUpdateCashProfileFormDomain.ICashProfileKeyDomain
		{
			get{ return cashProfileKeyChildDomain; }
		}
		
		IUpdateCashProfileFormSysLogProfileDomain IUpdateCashProfileFormDomain.ISysLogProfileDomain
		{
			get{ return sysLogProfileChildDomain; }
		}

		#endregion 
		

		#region Protected Members
		
		/// <summary>
		/// Called through the base class. Each child clears its own form data; the profile child,
		/// for example, only resets its found flag.
		/// </summary>
		protected override void ClearDomainSources()
		{
			cashProfileChildDomain.ClearSource();
			cashProfileSPvgChildDomain.ClearSource();
			cashProfileBPvgChildDomain.ClearSource();
			cashProfilePvgChildDomain.ClearSource();
			cashProfileColorChildDomain.ClearSource();
			cashProfileKeyChildDomain.ClearSource();
			sysLogProfileChildDomain.ClearSource();
		}

		
		/// <summary>
		/// The profile child's hook empties CASHPROFILE in the shared MainDataSet. After this call
		/// no previously loaded profile row is left for Modify to find.
		/// </summary>
		protected override void ClearDomainsUsedMainDataSetTables()
		{
			cashProfileChildDomain.ClearUsedMainDataSetTables();
			cashProfileSPvgChildDomain.ClearUsedMainDataSetTables();
			cashProfileBPvgChildDomain.ClearUsedMainDataSetTables();
			cashProfilePvgChildDomain.ClearUsedMainDataSetTables();
			cashProfileColorChildDomain.ClearUsedMainDataSetTables();
			cashProfileKeyChildDomain.ClearUsedMainDataSetTables();
			sysLogProfileChildDomain.ClearUsedMainDataSetTables();			
		}
		
		#endregion 


		#region Private Members

		private UpdateCashProfileFormCashProfileChildDomain cashProfileChildDomain;
		private UpdateCashProfileFormCashProfileBPvgChildDomain cashProfileBPvgChildDomain;
		private UpdateCashProfileFormCashProfileSPvgChildDomain cashProfileSPvgChildDomain;
		private UpdateCashProfileFormCashProfilePvgChildDomain cashProfilePvgChildDomain;
		private UpdateCashProfileFormCashProfileColorChildDomain cashProfileColorChildDomain;
		private UpdateCashProfileFormCashProfileKeyChildDomain cashProfileKeyChildDomain;
		private UpdateCashProfileFormSysLogProfileChildDomain sysLogProfileChildDomain;
		
		#endregion
	}
}
