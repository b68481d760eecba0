/*
 * Groups the barc child domain and the barc update domain behind IBarcFormDomain, and passes the
 * base class's clearing steps on to the child domain.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class BarcFormParentDomain : ParentBaseDamain, IBarcFormDomain
	{
		private BarcFormBarcChildDomain barcChildDomain;
		private UpdateBarcFormParentDomain updateBarcFormDomain;

		public BarcFormParentDomain(BarcFormBarcChildDomain barcChildDomain,
			UpdateBarcFormParentDomain updateBarcFormDomain)
		{
			this.barcChildDomain = barcChildDomain;
			this.updateBarcFormDomain = updateBarcFormDomain;
		}

		IBarcFormBarcDomain IBarcFormDomain.IBarc
		{
			get {return barcChildDomain;}
		}

		IUpdateBarcFormDomain IBarcFormDomain.IUpdateBarcFormDomain
		{
			get {return updateBarcFormDomain;}
		}

		/// <summary>
		/// Only the barc child domain is cleared here; this class makes no clear calls on the
		/// update domain.
		/// </summary>
		protected override void ClearDomainSources()
		{
			barcChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			barcChildDomain.ClearUsedMainDataSetTables();
		}
	}
}
