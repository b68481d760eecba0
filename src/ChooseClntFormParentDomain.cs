/*
 * Wraps one client child domain for the client-choosing form and exposes it through IClntDomain.
 * It forwards the base class's two clearing hooks to that child, so clearing the parent empties
 * the child's loaded client table. The child's main-data-set clearing does nothing.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for ChooseClntFormParentDomain.
	/// </summary>
	internal class ChooseClntFormParentDomain : ParentBaseDamain
												, IChooseClntFormDomain
	{
		#region fields
		/// <summary>
		/// Set by the constructor and never replaced, so every property and override below reaches
		/// the same child.
		/// </summary>
		private ChooseClntFormClntChildDomain clntChildDomain;
		#endregion fields

		#region constructors
		public ChooseClntFormParentDomain(ChooseClntFormClntChildDomain clntChildDomain)
		{
			this.clntChildDomain = clntChildDomain;
		}
		#endregion constructors

		#region IChooseClntFormDomain properties
		IChooseClntFormClntDomain IChooseClntFormDomain.IClntDomain
		{
			get
			{
				return this.clntChildDomain;
			}
		}
		#endregion IChooseClntFormDomain properties

		#region override methods
		protected override void ClearDomainSources()
		{
			this.clntChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			this.clntChildDomain.ClearUsedMainDataSetTables();
		}
		#endregion override methods

	} //QuaneRen.MP2003.SAManager.Domain.ChooseClntFormParentDomain
} //end of namespace QuaneRen.MP2003.SAManager.Domain
