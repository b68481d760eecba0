/*
 * Ties the client list domain to the update-client-form domain and exposes both through
 * IClntFormDomain. The base class's clearing hooks are forwarded only to the client list domain;
 * the update-client-form domain is not cleared from here.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class ClntFormParentDomain : ParentBaseDamain, IClntFormDomain
    {
		#region Fields

		private ClntFormClntChildDamain clntChildDomain = null;
		private UpdateClntFormParentDomain updateClntFormParentDomain = null;

		#endregion

		#region Constructor

		public ClntFormParentDomain(ClntFormClntChildDamain clntChildDomain,
			UpdateClntFormParentDomain updateClntFormParentDomain)
		{
			this.clntChildDomain = clntChildDomain;
			this.updateClntFormParentDomain = updateClntFormParentDomain;
		}

		#endregion

		#region IClntDomain Members

		IClntFormClntDomain IClntFormDomain.IClntDomain
        {
			get { return this.clntChildDomain; }
        }

		IUpdateClntFormDomain IClntFormDomain.IUpdateClntFormDomain
		{
			get { return this.updateClntFormParentDomain; }
		}

		#endregion

		#region Public

		protected override void ClearDomainSources()
		{
			this.clntChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			this.clntChildDomain.ClearUsedMainDataSetTables();
		}

		#endregion
    }
}
