/*
 * Groups the update-tare form's single child domain behind IUpdateTareFormDomain. It exposes that
 * child as ITareDomain and passes the base class's requests to clear sources and main-data-set
 * tables straight through to that child.
 */
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdateTareFormParentDomain :
		ParentBaseDamain,
		IUpdateTareFormDomain
	{
		private UpdateTareFormTareChildDomain tareChildDomain;

		#region Constructor

		public UpdateTareFormParentDomain(UpdateTareFormTareChildDomain tareChildDomain)
		{
			this.tareChildDomain = tareChildDomain;
		}

		#endregion

		#region IUpdateTareFormDomain members

		IUpdateTareFormTareDomain IUpdateTareFormDomain.ITareDomain
		{
			get
			{
				return this.tareChildDomain;
			}
		}

		#endregion

		#region ParentBaseDamain members

		protected override void ClearDomainSources()
		{
			this.tareChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			this.tareChildDomain.ClearUsedMainDataSetTables();
		}

		#endregion
	}
}
