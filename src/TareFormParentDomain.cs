/*
 * Exposes the two domains behind the tare form, the tare child and the update-tare domain, through
 * ITareFormDomain.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class TareFormParentDomain : ParentBaseDamain, ITareFormDomain
	{
		private TareFormTareChildDomain tareChildDomain;
		private UpdateTareFormParentDomain updateTareFormDomain;

		public TareFormParentDomain(TareFormTareChildDomain tareChildDomain, 
			UpdateTareFormParentDomain updateTareFormDomain) 
		{
			this.tareChildDomain = tareChildDomain;
			this.updateTareFormDomain = updateTareFormDomain;
		}

		ITareFormTareDomain ITareFormDomain.ITareDomain
		{
			get {return tareChildDomain;}
		}

		IUpdateTareFormDomain ITareFormDomain.IUpdateTareFormDomain
		{
			get {return updateTareFormDomain;}
		}

		/// <summary>
		/// Only the tare child is cleared by these overrides; the update-tare domain is exposed but
		/// not cleared here.
		/// </summary>
		protected override void ClearDomainSources() 
		{
			tareChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables() 
		{
			tareChildDomain.ClearUsedMainDataSetTables();
		}
	}
}
