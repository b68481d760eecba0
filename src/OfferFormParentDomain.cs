/*
 * Bundles the offer child domain and the update-offer domain behind IOfferFormDomain and exposes
 * each through a property. Both clearing overrides forward only to the offer child domain.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class OfferFormParentDomain : ParentBaseDamain, IOfferFormDomain
	{
		#region Fields

		private OfferFormOfferChildDomain		offerFormChildDomain;
		private UpdateOfferFormParentDomain		updateOfferFormParentDomain;

		#endregion
		
		#region ctor

		public OfferFormParentDomain(OfferFormOfferChildDomain offerFormChildDomain,
			UpdateOfferFormParentDomain updateOfferFormParentDomain)
		{
			this.offerFormChildDomain		= offerFormChildDomain;
			this.updateOfferFormParentDomain= updateOfferFormParentDomain;
		}

		#endregion

		#region IOfferFormDomain
		
		/// <summary>
		/// Returns the child itself; its explicit interface members are reached through this
		/// reference.
		/// </summary>
		IOfferFormOfferDomain IOfferFormDomain.IOffer
		{
			get
			{
				return this.offerFormChildDomain;
			}
		}

		IUpdateOfferFormDomain IOfferFormDomain.IUpdateOffer
		{
			get
			{
				return this.updateOfferFormParentDomain;
			}
		}
		#endregion

		protected override void ClearDomainSources()
		{
			this.offerFormChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			this.offerFormChildDomain.ClearUsedMainDataSetTables();
		}

	}
}
