/*
 * Groups the user-list child domain and the update-form parent domain behind ISaUserFormDomain,
 * and returns each through its own interface property. The base class's clear hooks go to the
 * user-list child only, so the update-form parent's data is not cleared from here.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class SaUserFormParentDomain : 
		ParentBaseDamain,
		ISaUserFormDomain
	{
		private SaUserFormSaUserChildDomain saUserChildDomain;
		private UpdateSaUserFormParentDomain updateSaUserFormParentDomain;

		public SaUserFormParentDomain(
			SaUserFormSaUserChildDomain saUserChildDomain,
			UpdateSaUserFormParentDomain updateSaUserFormParentDomain)
		{
			this.saUserChildDomain = saUserChildDomain;
			this.updateSaUserFormParentDomain = updateSaUserFormParentDomain;
		}
		
		#region ISaUserFormDomain implementation

		ISaUserFormSaUserDomain ISaUserFormDomain.ISaUser
		{
			get
			{ 
				return this.saUserChildDomain;
			}
		}

		IUpdateSaUserFormDomain ISaUserFormDomain.IUpdateSaUserFormDomain
		{
			get
			{
				return this.updateSaUserFormParentDomain;
			}
		}
		#endregion

		#region protected methods

		/// <summary>
		/// Empties the user list this form shows.
		/// </summary>
		protected override void ClearDomainSources()
		{
			this.saUserChildDomain.ClearSource();
		}

		/// <summary>
		/// Empties the shared SAUSER table in mainDataSet, which throws away any user edits still
		/// pending there.
		/// </summary>
		protected override void ClearDomainsUsedMainDataSetTables()
		{
			this.saUserChildDomain.ClearUsedMainDataSetTables();
		}
		#endregion
	}
}
