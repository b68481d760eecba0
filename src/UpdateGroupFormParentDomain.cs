/*
 * Exposes the group update form's child domain and the offer-choosing parent domain through
 * IUpdateGroupFormDomain. Clearing sources or main data set tables through the base class reaches
 * only the group child domain, which drops its cached GroupInfo and empties GRP. The offer domain
 * is not cleared here.
 */
using Microsoft.Win32;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for UpdateGroupFormParentDomain.
	/// </summary>
	internal class UpdateGroupFormParentDomain : ParentBaseDamain, IUpdateGroupFormDomain
	{
		private UpdateGroupFormGroupChildDomain groupChildDomain;
		private ChooseOfferFormParentDomain offerParentDomain;

		public UpdateGroupFormParentDomain(UpdateGroupFormGroupChildDomain groupChildDomain,
			ChooseOfferFormParentDomain offerParentDomain)
		{
			this.groupChildDomain = groupChildDomain;
			this.offerParentDomain = offerParentDomain;
		}

		#region IUpdateGroupFormDomain Members

		IChooseOfferFormDomain IUpdateGroupFormDomain.IChooseOfferFormDomain
		{
			get
			{
				return offerParentDomain;
			}
		}

		IUpdateGroupFormGroupDomain IUpdateGroupFormDomain.IGroupDomain
		{
			get
			{
				return groupChildDomain;
			}
		}

		#endregion

		protected override void ClearDomainSources()
		{
			groupChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			groupChildDomain.ClearUsedMainDataSetTables();
		}
	}
}
