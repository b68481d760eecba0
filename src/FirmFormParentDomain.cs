/*
 * Root domain for the firm form. It exposes the firm child domain and the update-firm parent
 * domain, and forwards the base class's clearing hooks to the firm child only; the update-firm
 * parent is not cleared here.
 */
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class FirmFormParentDomain : ParentBaseDamain,
		IFirmFormDomain
	{
		private FirmFormFirmChildDomain firmChildDomain;
		private UpdateFirmFormParentDomain updateFirmFormParentDomain;

		public  FirmFormParentDomain(FirmFormFirmChildDomain firmChildDomain, UpdateFirmFormParentDomain updateFirmFormParentDomain)
		{
			this.firmChildDomain = firmChildDomain;
			this.updateFirmFormParentDomain = updateFirmFormParentDomain;
		}

		#region Implementation of IFirmFormDomain
		IFirmFormFirmDomain IFirmFormDomain.IFirmDomain
		{
			get	{	return this.firmChildDomain;	}
		}

		IUpdateFirmFormDomain IFirmFormDomain.IUpdateFirmFormDomain
		{
			get	{return this.updateFirmFormParentDomain;}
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
