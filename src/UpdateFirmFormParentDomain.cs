/*
 * Root domain for the update-firm form. It holds one firm child domain, exposes it, and forwards
 * both clearing hooks to it.
 */
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdateFirmFormParentDomain : ParentBaseDamain, IUpdateFirmFormDomain
	{
		private UpdateFirmFormFirmChildDomain firmChildDomain;

		public UpdateFirmFormParentDomain(UpdateFirmFormFirmChildDomain firmChildDomain)
		{
			this.firmChildDomain = firmChildDomain;
		}

		#region Implementation of IUpdateFirmFormDomain
		IUpdateFirmFormFirmDomain IUpdateFirmFormDomain.IFirmDomain
		{
			get {return this.firmChildDomain;}
		}
		#endregion

		protected override void ClearDomainSources()
		{
			this.firmChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			this.firmChildDomain.ClearUsedMainDataSetTables();
		}
	}
}
