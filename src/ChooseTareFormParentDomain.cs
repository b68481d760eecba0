/*
 * Groups the single tare child domain behind the choose-tare form's domain interface. It hands
 * that child out as ITareDomain and forwards the base class's two clear requests to the child's
 * ClearSource and ClearUsedMainDataSetTables, so the child holds all the data.
 */
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class ChooseTareFormParentDomain :
		ParentBaseDamain,
		IChooseTareFormDomain
	{
		private ChooseTareFormTareChildDomain chooseTareFormTareChildDomain;

		public ChooseTareFormParentDomain(ChooseTareFormTareChildDomain chooseTareFormTareChildDomain)
		{
			this.chooseTareFormTareChildDomain = chooseTareFormTareChildDomain;
		}

		#region IChooseTareFormDomain

		IChooseTareFormTareDomain IChooseTareFormDomain.ITareDomain
		{
			get
			{
				return chooseTareFormTareChildDomain;
			}
		}
		#endregion

		protected override void ClearDomainSources()
		{
			this.chooseTareFormTareChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			this.chooseTareFormTareChildDomain.ClearUsedMainDataSetTables();
		}

	}
}
