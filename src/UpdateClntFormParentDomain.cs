/*
 * Groups the domains behind the update-client form: the client, client group and company child
 * domains plus the property-group chooser, each returned through IUpdateClntFormDomain. The base
 * class's clearing hooks are forwarded to the three child domains in that order, and the
 * property-group chooser is not cleared from here.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdateClntFormParentDomain : ParentBaseDamain, IUpdateClntFormDomain
	{
		#region Fields

		private UpdateClntFormClntChildDomain clntChildDomain = null;
		private UpdateClntFormClntGrpChildDomain clntGrpChildDomain = null;
		private UpdateClntFormCompanyChildDomain companyChildDomain = null;
		private ChoosePropertyGrpFormParentDomain choosePropertyGrpFormParentDomain = null;

		#endregion

		#region Constructor

		public UpdateClntFormParentDomain(
			UpdateClntFormClntChildDomain clntChildDomain,
			UpdateClntFormClntGrpChildDomain clntGrpChildDomain,
			UpdateClntFormCompanyChildDomain companyChildDomain,
			ChoosePropertyGrpFormParentDomain choosePropertyGrpFormParentDomain)
		{
			this.clntChildDomain = clntChildDomain;
			this.clntGrpChildDomain = clntGrpChildDomain;
			this.companyChildDomain = companyChildDomain;
			this.choosePropertyGrpFormParentDomain = choosePropertyGrpFormParentDomain;
		}

		#endregion

		#region IUpdateClntFormDomain Members

		IChoosePropertyGrpFormDomain IUpdateClntFormDomain.IChoosePropertyGrpFormDomain
	    {
			get { return this.choosePropertyGrpFormParentDomain; }
	    }

		IUpdateClntFormClntDomain IUpdateClntFormDomain.IClntDomain
		{
			get { return this.clntChildDomain; }
		}

		IUpdateClntFormClntGrpDomain IUpdateClntFormDomain.IClntGrpDomain
		{
			get { return this.clntGrpChildDomain; }
		}

		IUpdateClntFormCompanyDomain IUpdateClntFormDomain.ICompanyDomain
		{
			get { return this.companyChildDomain; }
		}

		#endregion

		#region Public

		/// <summary>
		/// Calls ClearSource on each child domain: client first, then client group, then company.
		/// </summary>
		protected override void ClearDomainSources()
		{
			this.clntChildDomain.ClearSource();
			this.clntGrpChildDomain.ClearSource();
			this.companyChildDomain.ClearSource();
		}

		/// <summary>
		/// Calls ClearUsedMainDataSetTables on each child domain in the same client, client group,
		/// company order as above.
		/// </summary>
		protected override void ClearDomainsUsedMainDataSetTables()
		{
			this.clntChildDomain.ClearUsedMainDataSetTables();
			this.clntGrpChildDomain.ClearUsedMainDataSetTables();
			this.companyChildDomain.ClearUsedMainDataSetTables();
		}

		#endregion
	}
}
