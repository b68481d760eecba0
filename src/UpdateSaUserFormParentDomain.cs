/*
 * Groups the user and user-profile child domains behind IUpdateSaUserFormDomain and returns each
 * through its own property. The base class's clear hooks are passed to both children, user first
 * and then profile.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdateSaUserFormParentDomain : 
		ParentBaseDamain,
		IUpdateSaUserFormDomain
	{
		#region fields

		private UpdateSaUserFormSaUserChildDomain saUserChildDomain;
		private UpdateSaUserFormSaUserProfileChildDomain saUserProfileChildDomain;

		#endregion

		#region constructor

		public UpdateSaUserFormParentDomain(
			UpdateSaUserFormSaUserChildDomain saUserChildDomain,
			UpdateSaUserFormSaUserProfileChildDomain saUserProfileChildDomain)
		{
			this.saUserChildDomain = saUserChildDomain;
			this.saUserProfileChildDomain = saUserProfileChildDomain;
		}

		#endregion

		#region IUpdateSaUserFormDomain implementation

		IUpdateSaUserFormSaUserDomain IUpdateSaUserFormDomain.ISaUser
		{
			get
			{
				return this.saUserChildDomain;
			}
		}

		IUpdateSaUserFormSaUserProfileDomain IUpdateSaUserFormDomain.ISaUserProfile
		{
			get
			{
				return this.saUserProfileChildDomain;
			}
		}
		
		#endregion

		#region protected methods

		/// <summary>
		/// Resets the user's cached record and empties the profile list.
		/// </summary>
		protected override void ClearDomainSources()
		{
			this.saUserChildDomain.ClearSource();
			this.saUserProfileChildDomain.ClearSource();
		}

		/// <summary>
		/// Only the user child has anything to clear here; the profile child's override is empty,
		/// so in effect only SAUSER is emptied.
		/// </summary>
		protected override void ClearDomainsUsedMainDataSetTables()
		{
			this.saUserChildDomain.ClearUsedMainDataSetTables();
			this.saUserProfileChildDomain.ClearUsedMainDataSetTables();
		}

		#endregion
	}
}
