/*
 * Groups the cashier form's domain pieces. It hands the form the cashier child domain and the
 * update-form parent domain through explicit interface properties. The base class's clearing hooks
 * are forwarded to the cashier child alone.
 */
using Log = QuaneRen.Globals.Log;
using ModificationManager = QuaneRen.MP2003.SAManager.Domain.ModificationManager;

namespace QuaneRen.MP2003.SAManager.Domain {
	class CashierFormParentDomain: ParentBaseDamain, ICashierFormDomain {
		private CashierFormCashierChildDomain cashierChildDomain;
		private UpdateCashierFormParentDomain updateCashierFormParentDomain;

		public CashierFormParentDomain(
			CashierFormCashierChildDomain cashierChildDomain,
			UpdateCashierFormParentDomain updateCashierFormParentDomain
		) {
			this.cashierChildDomain = cashierChildDomain;
			this.updateCashierFormParentDomain = updateCashierFormParentDomain;
		}

		#region ICashierFormDomain Members

		ICashierFormCashierDomain ICashierFormDomain.ICashier {
			get { return cashierChildDomain; }
		}

		IUpdateCashierFormDomain ICashierFormDomain.IUpdateCashierFormDomain {
			get { return updateCashierFormParentDomain; }
		}

		#endregion

		/// <summary>
		/// These overrides reach the cashier child only, so the update-form domain's data is not
		/// cleared through this object.
		/// </summary>
		protected override void ClearDomainSources() {
			cashierChildDomain.ClearSource();
		} // ClearDomainSource

		protected override void ClearDomainsUsedMainDataSetTables() {
			cashierChildDomain.ClearUsedMainDataSetTables();
		} // ClearDomainUsedMainDataSetTable

	} // CashierFormParentDomain
} // QuaneRen.MP2003.SAManager.Domain
