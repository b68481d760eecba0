/*
 * Bundles the firm and Sarea child domains of the parent form behind IParentFormDomain and exposes
 * each through a property. The clearing overrides forward to both children, firm first.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class ParentFormParentDomain : ParentBaseDamain, IParentFormDomain
	{
		#region Fields
		private ParentFormFirmChildDomain		firmChildDomain;
		private ParentFormSareaChildDomain		sareaChildDomain;
		#endregion

		#region ctor
		public ParentFormParentDomain(
			ParentFormFirmChildDomain firmChildDomain,
			ParentFormSareaChildDomain sareaChildDomain)
		{
			this.firmChildDomain = firmChildDomain;
			this.sareaChildDomain = sareaChildDomain;
		}
		#endregion

		#region IParentFormDomain
		IParentFormFirmDomain IParentFormDomain.IFirmDomain
		{
			get
			{
				return this.firmChildDomain;
			}
		}

		IParentFormSareaDomain IParentFormDomain.ISareaDomain
		{
			get
			{
				return this.sareaChildDomain;
			}
		}
		#endregion

		protected override void ClearDomainSources()
		{
			this.firmChildDomain.ClearSource();
			this.sareaChildDomain.ClearSource();
		}

		/// <summary>
		/// Both children's ClearUsedMainDataSetTables bodies are empty, so this call changes no
		/// data.
		/// </summary>
		protected override void ClearDomainsUsedMainDataSetTables()
		{
			this.firmChildDomain.ClearUsedMainDataSetTables();
			this.sareaChildDomain.ClearUsedMainDataSetTables();
		}
	}
}
