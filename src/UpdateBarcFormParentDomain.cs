/*
 * Parent domain of the Barc update form. It holds one barc child domain and exposes it as IBarc.
 * The base Clear reaches it by first resetting its kept record, then emptying MainDataSet.BARC.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdateBarcFormParentDomain :
		ParentBaseDamain,
		IUpdateBarcFormDomain
	{
		private UpdateBarcFormBarcChildDomain barcChildDomain;

		#region Constructor

		public UpdateBarcFormParentDomain(UpdateBarcFormBarcChildDomain barcChildDomain)
		{
			this.barcChildDomain = barcChildDomain;
		}

		#endregion

		#region IUpdateBarcFormDomain members

		IUpdateBarcFormBarcDomain IUpdateBarcFormDomain.IBarc
		{
			get
			{
				return this.barcChildDomain;
			}
		}

		#endregion

		#region ParentBaseDamain members

		protected override void ClearDomainSources()
		{
			this.barcChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			this.barcChildDomain.ClearUsedMainDataSetTables();
		}

		#endregion
	}
}
