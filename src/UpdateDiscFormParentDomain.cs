/*
 * Groups the disc update form's domains: it keeps the disc child domain and a nested
 * value-and-condition parent domain, and hands each out through an explicit interface property.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdateDiscFormParentDomain : ParentBaseDamain, IUpdateDiscFormDomain
	{
		private UpdateDiscFormDiscChildDomain discChildDomain;
		private UpdateDiscValAndCondFormParentDomain updateDiscValAndCondFormParentDomain;

		public UpdateDiscFormParentDomain (UpdateDiscFormDiscChildDomain discChildDomain, UpdateDiscValAndCondFormParentDomain updateDiscValAndCondFormParentDomain)
		{
			this.discChildDomain = discChildDomain;
			this.updateDiscValAndCondFormParentDomain = updateDiscValAndCondFormParentDomain;
		}

		IUpdateDiscFormDiscDomain IUpdateDiscFormDomain.IDiscDomain
		{
			get
			{
				return this.discChildDomain;
			}
		}

		IUpdateDiscValAndCondFormDomain IUpdateDiscFormDomain.IUpdateDiscValAndCondFormDomain
		{
			get
			{
				return this.updateDiscValAndCondFormParentDomain;
			}
		}

		/// <summary>
		/// These hooks clear only the disc child; the nested value-and-condition domain is not
		/// touched here.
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
