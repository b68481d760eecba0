/*
 * Ties the string chooser to its one child domain. IStringsDomain exposes the child, and both
 * clear hooks from the base class forward to it.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class ChooseStringFormParentDomain : ParentBaseDamain, IChooseStringFormDomain
	{
		private ChooseStringFormStringsChildDomain stringChildDomain;

		public ChooseStringFormParentDomain(ChooseStringFormStringsChildDomain stringChildDomain) 
		{
			this.stringChildDomain = stringChildDomain;
		}

		IChooseStringFormStringsDomain IChooseStringFormDomain.IStringsDomain 
		{
			get 
			{
				return stringChildDomain;
			}
		}
		
		protected override void ClearDomainSources() 
		{
			stringChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables() 
		{
			stringChildDomain.ClearUsedMainDataSetTables();
		}
	}
}
