using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// The SDeptForm parent domain class.
	/// </summary>
	internal class SDeptFormParentDomain : ParentBaseDamain, ISDeptFormDomain
	{
		/// <summary>
		/// Holds the reference to the SDeptFormSDeptChildDomain class instance.
		/// </summary>
		private SDeptFormSDeptChildDomain			sDeptFormSDeptDomain;

		/// <summary>
		/// Holds the reference to the SDeptFormGrpChildDomain class instance.
		/// </summary>
		private SDeptFormGrpChildDomain				sDeptFormGrpDomain;
		
		/// <summary>
		/// Holds the reference to the SDeptFormArtChildDomain class instance.
		/// </summary>
		private SDeptFormArtChildDomain				sDeptFormArtDomain;
		
		/// <summary>
		/// Holds the reference to the SDeptFormArtSDeptChildDomain class instance.
		/// </summary>
		private SDeptFormArtSDeptChildDomain		sDeptFormArtSDeptDomain;

		/// <summary>
		/// Holds the reference to the UpdateSDeptFormParentDomain class instance.
		/// </summary>
		private	UpdateSDeptFormParentDomain			updateSDeptFormParentDomain;

		/// <summary>
		/// The constructor.
		/// </summary>
		public SDeptFormParentDomain(SDeptFormSDeptChildDomain			sDeptFormSDeptDomain,
										SDeptFormGrpChildDomain			sDeptFormGrpDomain,
										SDeptFormArtChildDomain			sDeptFormArtDomain,
										SDeptFormArtSDeptChildDomain	sDeptFormArtSDeptDomain,
										UpdateSDeptFormParentDomain		updateSDeptFormParentDomain)
		{
			// The parent only holds the child domains passed in; it never creates or replaces
			// them, so every interface property below returns these same instances for the
			// parent's lifetime.
			this.sDeptFormSDeptDomain		= sDeptFormSDeptDomain;
			this.sDeptFormGrpDomain			= sDeptFormGrpDomain;
			this.sDeptFormArtDomain			= sDeptFormArtDomain;
			this.sDeptFormArtSDeptDomain	= sDeptFormArtSDeptDomain;
			this.updateSDeptFormParentDomain = updateSDeptFormParentDomain;
		}

		#region ISDeptFormSDeptDomain Member
		
		/// <summary>
		/// An interface to the sDeptFormSDeptDomain.
		/// </summary>
		ISDeptFormSDeptDomain ISDeptFormDomain.ISDeptDomain
		{
			// Explicit implementation, so it is reachable only through ISDeptFormDomain and not
			// through a class reference.
			get
			{
				return sDeptFormSDeptDomain;
			}
		}
		
		#endregion
		
		#region ISDeptFormGrpDomain Member
		
		/// <summary>
		/// An interface to the sDeptFormGrpDomain.
		/// </summary>
		ISDeptFormGrpDomain ISDeptFormDomain.IGrpDomain
		{
			get
			{
				return sDeptFormGrpDomain;
			}
		}

		#endregion
		
		#region ISDeptFormArtDomain Member
		
		/// <summary>
		/// An interface to the sDeptFormArtDomain.
		/// </summary>
		ISDeptFormArtDomain ISDeptFormDomain.IArtDomain
		{
			get
			{
				return sDeptFormArtDomain;
			}
		}
		
		#endregion
		
		#region ISDeptFormArtSDeptDomain Member
		
		/// <summary>
		/// An interface to the sDeptFormArtSDeptDomain.
		/// </summary>
		ISDeptFormArtSDeptDomain ISDeptFormDomain.IArtSDeptDomain
		{
			get
			{
				return sDeptFormArtSDeptDomain;
			}
		}
		
		#endregion

		#region ISDeptFormDomain Member
		
		/// <summary>
		/// An interface to the updateSDeptFormParentDomain.
		/// </summary>
		IUpdateSDeptFormDomain ISDeptFormDomain.IUpdateSDeptFormDomain
		{
			get
			{
				return updateSDeptFormParentDomain;
			}
		}

		#endregion

		#region ParentBaseDomain Members

		/// <summary>
		/// Clears the sources of all child domains.
		/// </summary>
		protected override void ClearDomainSources()
		{	
			// Only the children's own source tables are dropped here; rows merged into mainDataSet
			// stay until ClearDomainsUsedMainDataSetTables runs.
			sDeptFormSDeptDomain.ClearSource();
			sDeptFormGrpDomain.ClearSource();
			sDeptFormArtDomain.ClearSource();
			sDeptFormArtSDeptDomain.ClearSource();
		}
		
		/// <summary>
		/// Clears MainDataSet tables used by child domains.
		/// </summary>
		protected override void ClearDomainsUsedMainDataSetTables()
		{
			// Each child clears the mainDataSet tables it uses; the SDept child clears both SDEPT
			// and ARTSDEPT, so ARTSDEPT is emptied here whatever the later children do.
			sDeptFormSDeptDomain.ClearUsedMainDataSetTables();
			sDeptFormGrpDomain.ClearUsedMainDataSetTables();
			sDeptFormArtDomain.ClearUsedMainDataSetTables();
			sDeptFormArtSDeptDomain.ClearUsedMainDataSetTables();
		}

		#endregion
	}
}
