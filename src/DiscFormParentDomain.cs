/*
 * Groups the disc form's domains: it keeps a disc child domain and the disc update form's parent
 * domain, and hands each out through an explicit interface property.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class DiscFormParentDomain : ParentBaseDamain, IDiscFormDomain
	{
		private DiscFormDiscChildDomain discChildDomain;
		private UpdateDiscFormParentDomain updateDiscFormParentDomain;

		public DiscFormParentDomain (DiscFormDiscChildDomain discChildDomain, UpdateDiscFormParentDomain updateDiscFormParentDomain)
		{
			this.discChildDomain = discChildDomain;
			this.updateDiscFormParentDomain = updateDiscFormParentDomain;
		}

		IDiscFormDiscDomain IDiscFormDomain.IDiscDomain
		{
			get
			{
				return this.discChildDomain;
			}
		}

		IUpdateDiscFormDomain IDiscFormDomain.IUpdateDiscFormDomain
		{
			get
			{
				return this.updateDiscFormParentDomain;
			}
		}

		/// <summary>
		/// The clear hooks reach only the disc child; the update domain is not cleared by these
		/// overrides.
		/// </summary>
		protected override void ClearDomainSources()
		{
			this.discChildDomain.ClearSource ();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			this.discChildDomain.ClearUsedMainDataSetTables ();
		}
	}
}
