/*
 * Groups the domains behind the user-profile form. The profile list child is reached through
 * ISaUserProfile, and a separate parent domain for the update form is reached through
 * UpdateSaUserProfileFormDomain. The clearing hooks reach only the profile child, which empties
 * its loaded list and the SAUSERPROFILE and SAUSERPVG tables of the main data set. The update
 * parent is handed out here but not cleared from here.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for SaUserProfileFormParentDomain.
	/// </summary>
	internal class SaUserProfileFormParentDomain : ParentBaseDamain
		, ISaUserProfileFormDomain
	{
		private SaUserProfileFormSaUserProfileChildDomain saUserProfileChildDomain;
		private UpdateSaUserProfileFormParentDomain updateSaUserProfileFormParentDomain;

		public SaUserProfileFormParentDomain(SaUserProfileFormSaUserProfileChildDomain saUserProfileChildDomain
			, UpdateSaUserProfileFormParentDomain updateSaUserProfileFormParentDomain)
		{
			this.saUserProfileChildDomain = saUserProfileChildDomain;
			this.updateSaUserProfileFormParentDomain = updateSaUserProfileFormParentDomain;
		}

		ISaUserProfileFormSaUserProfileDomain ISaUserProfileFormDomain.ISaUserProfile
		{
			get
			{
				return this.saUserProfileChildDomain;
			}
		}

		IUpdateSaUserProfileFormDomain ISaUserProfileFormDomain.UpdateSaUserProfileFormDomain
		{
			get
			{
				return this.updateSaUserProfileFormParentDomain;
			}
		}

		protected override void ClearDomainSources()
		{
			this.saUserProfileChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			this.saUserProfileChildDomain.ClearUsedMainDataSetTables();
		}
	}
}
