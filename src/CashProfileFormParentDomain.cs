/*
 * Parent domain of the cash profile list form. It hands the form the list child domain and the
 * update-form parent domain. Its clear hooks reach only the list child, so this class never clears
 * the update domain's data.
 */
using System.Windows.Forms;
using System.Data.OleDb;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class CashProfileFormParentDomain : ParentBaseDamain, ICashProfileFormDomain
	{
		#region Constructor.
		public CashProfileFormParentDomain(CashProfileFormCashProfileChildDomain cashProfileChildDomain,
			UpdateCashProfileFormParentDomain updateCashProfileFormParentDomain)
		{
			this.cashProfileChildDomain = cashProfileChildDomain;
			this.updateCashProfileFormParentDomain = updateCashProfileFormParentDomain;
		}
		
		#endregion


		#region ICashProfileFormDomain Members
		ICashProfileFormCashProfileDomain ICashProfileFormDomain.ICashProfileDomain
		{
			get{ return cashProfileChildDomain; }
		}

		IUpdateCashProfileFormDomain ICashProfileFormDomain.IUpdateCashProfileFormDomain
		{
			get{ return updateCashProfileFormParentDomain; }
		}

		#endregion


		#region Protected Members
		
		/// <summary>
		/// Called through the base class; this empties the list child's cashProfileTable.
		/// </summary>
		protected override void ClearDomainSources()
		{
			cashProfileChildDomain.ClearSource();
		}

		
		protected override void ClearDomainsUsedMainDataSetTables()
		{
			// Clears only CASHPROFILE in the shared MainDataSet, through the list child.
			cashProfileChildDomain.ClearUsedMainDataSetTables();
		}
		
		#endregion 


		#region Private Members
		
		private CashProfileFormCashProfileChildDomain cashProfileChildDomain;
		private UpdateCashProfileFormParentDomain updateCashProfileFormParentDomain;
		
		#endregion
	}
}
