/*
 * Ties the number chooser to its one child domain. INumbersDomain exposes the child, and both
 * base-class clear hooks forward to that child.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class ChooseNumberFormParentDomain : ParentBaseDamain, IChooseNumberFormDomain
	{
		private ChooseNumberFormNumbersChildDomain numberChildDomain;

		public ChooseNumberFormParentDomain(ChooseNumberFormNumbersChildDomain numberChildDomain) 
		{
			this.numberChildDomain = numberChildDomain;
		}

		IChooseNumberFormNumbersDomain IChooseNumberFormDomain.INumbersDomain 
		{
			get 
			{
				return numberChildDomain;
			}
		}
		
		protected override void ClearDomainSources() 
		{
			numberChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables() 
		{
			numberChildDomain.ClearUsedMainDataSetTables();
		}
	}
}
