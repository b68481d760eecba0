/*
 * Groups the disc offer update form's domains: it keeps the disc offer child domain and a nested
 * value-and-condition parent domain, and exposes each through an explicit interface property.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdateDiscOfferFormParentDomain : ParentBaseDamain, IUpdateDiscOfferFormDomain
	{
		private UpdateDiscOfferFormDiscOfferChildDomain discOfferChildDomain;
		private UpdateDiscValAndCondFormParentDomain updateDiscValAndCondFormParentDomain;

		public UpdateDiscOfferFormParentDomain (UpdateDiscOfferFormDiscOfferChildDomain discOfferChildDomain, UpdateDiscValAndCondFormParentDomain updateDiscValAndCondFormParentDomain)
		{
			this.discOfferChildDomain = discOfferChildDomain;
			this.updateDiscValAndCondFormParentDomain = updateDiscValAndCondFormParentDomain;
		}

		IUpdateDiscOfferFormDiscOfferDomain IUpdateDiscOfferFormDomain.IDiscOfferDomain
		{
			get
			{
				return this.discOfferChildDomain;
			}
		}

		IUpdateDiscValAndCondFormDomain IUpdateDiscOfferFormDomain.IUpdateDiscValAndCondFormDomain
		{
			get
			{
				return this.updateDiscValAndCondFormParentDomain;
			}
		}

		/// <summary>
		/// The clear hooks forward only to the disc offer child; the nested value-and-condition
		/// domain is left as it is.
		/// </summary>
		protected override void ClearDomainSources()
		{
			this.discOfferChildDomain.ClearSource ();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			this.discOfferChildDomain.ClearUsedMainDataSetTables ();
		}
	}
}
