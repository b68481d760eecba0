/*
 * Gives the PrcLevel form access to two domains: its PrcLevel child domain and the parent domain
 * of the update form. The base class's clearing hooks go only to the child domain.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for PrcLevelFormParentDomain.
	/// </summary>
	internal class PrcLevelFormParentDomain: ParentBaseDamain, IPrcLevelFormDomain
	{
		private PrcLevelFormPrcLevelChildDomain prcLevelChildDomain;
		private UpdatePrcLevelFormParentDomain updatePrcLevelFormParentDomain;

		public PrcLevelFormParentDomain(PrcLevelFormPrcLevelChildDomain prcLevelChildDomain, UpdatePrcLevelFormParentDomain updatePrcLevelFormParentDomain)
		{
			this.prcLevelChildDomain = prcLevelChildDomain;
			this.updatePrcLevelFormParentDomain = updatePrcLevelFormParentDomain;
		}

		#region IPrcLevelFormDomain Members

		IPrcLevelFormPrcLevelDomain IPrcLevelFormDomain.IPrcLevelDomain
		{
			get { return prcLevelChildDomain; }
		}

		IUpdatePrcLevelFormDomain IPrcLevelFormDomain.IUpdatePrcLevelFormDomain
		{
			get { return updatePrcLevelFormParentDomain; }
		}

		#endregion

		#region Protected methods

		protected override void ClearDomainSources()
		{
			// The update-form parent domain is reached from neither clearing hook. Clearing this
			// parent therefore leaves that domain's state unchanged.
			prcLevelChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			prcLevelChildDomain.ClearUsedMainDataSetTables();
		}

		#endregion
	}
}
