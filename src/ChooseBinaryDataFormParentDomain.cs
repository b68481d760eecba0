/*
 * Ties the binary-data chooser to its single child domain: the view reaches the child through
 * IBinaryDataDomain, and both clear hooks of the base class are forwarded to that child.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class ChooseBinaryDataFormParentDomain : ParentBaseDamain, IChooseBinaryDataFormDomain
	{
		private ChooseBinaryDataFormBinaryDataChildDomain binaryDataChildDomain;

		public ChooseBinaryDataFormParentDomain(ChooseBinaryDataFormBinaryDataChildDomain binaryDataChildDomain) 
		{
			this.binaryDataChildDomain = binaryDataChildDomain;
		}

		IChooseBinaryDataFormBinaryDataDomain IChooseBinaryDataFormDomain.IBinaryDataDomain 
		{
			get 
			{
				return binaryDataChildDomain;
			}
		}
		
		protected override void ClearDomainSources() 
		{
			binaryDataChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables() 
		{
			binaryDataChildDomain.ClearUsedMainDataSetTables();
		}
	}
}
