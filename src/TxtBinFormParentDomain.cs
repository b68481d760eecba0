/*
 * Parent domain for the TxtBin form. It exposes the TxtBin child domain and the update-form domain
 * through ITxtBinFormDomain, and passes its clearing hooks on to the child domain only.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Класс, обрабатывающий параметры обьекта TxtBin_Form
	/// </summary>
	internal class TxtBinFormParentDomain : ParentBaseDamain, ITxtBinFormDomain
	{
		private TxtBinFormTxtBinChildDomain txtBinChildDomain;

		private UpdateTxtBinFormParentDomain updateTxtBinFormDomain;

		public TxtBinFormParentDomain(TxtBinFormTxtBinChildDomain txtBinChildDomain, 
			UpdateTxtBinFormParentDomain updateTxtBinFormDomain)
		{
			this.txtBinChildDomain = txtBinChildDomain;
			
			this.updateTxtBinFormDomain = updateTxtBinFormDomain;
		}

		#region ITxtBinFormDomain Members

		ITxtBinFormTxtBinDomain ITxtBinFormDomain.ITxtBinDomain
		{
			get 
			{ 
				return this.txtBinChildDomain; 
			}
		}
		
		IUpdateTxtBinFormDomain  ITxtBinFormDomain.IUpdateTxtBinFormDomain
		{
			get
			{
				return this.updateTxtBinFormDomain;
			}
		}

		#endregion		

		/// <summary>
		/// The update-form domain is not cleared from here; only the child's displayed table and
		/// its mainDataSet tables are reset.
		/// </summary>
		protected override void ClearDomainSources()
		{
			this.txtBinChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			this.txtBinChildDomain.ClearUsedMainDataSetTables();
		}
	}
}
