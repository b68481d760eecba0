/*
 * Wraps a single UpdateBinaryDataFormBinaryDataChildDomain, exposes it through IBinaryDataDomain,
 * and forwards both clearing hooks of ParentBaseDamain to it, so clearing the parent resets the
 * child's found flag and empties the shared BINARYDATA table.
 */
using QuaneRen.Globals;
using QuaneRen.MP2003.SAManager;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// The UpdateBinaryDataFormParentDomain for domain layer
	/// </summary>
	internal class UpdateBinaryDataFormParentDomain : ParentBaseDamain, IUpdateBinaryDataFormDomain
	{
		private UpdateBinaryDataFormBinaryDataChildDomain binaryDataChildDomain;
		
		public UpdateBinaryDataFormParentDomain(UpdateBinaryDataFormBinaryDataChildDomain binaryDataChildDomain) 
			: base()
		{
			this.binaryDataChildDomain = binaryDataChildDomain;
		}

		#region implementation of IUpdateBinaryDataFormDomain

		IUpdateBinaryDataFormBinaryDataDomain IUpdateBinaryDataFormDomain.IBinaryDataDomain 
		{
			get 
			{
				return this.binaryDataChildDomain;
			}
		}

		#endregion

		#region members of ParentBaseDamain

		protected override void ClearDomainSources()
		{
			this.binaryDataChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			this.binaryDataChildDomain.ClearUsedMainDataSetTables();
		}

		#endregion
	}
}
