/*
 * Bundles the four child domains of the cashier update form behind one interface. Each getter
 * returns a child typed as its narrower interface. The two clear overrides forward the call to
 * every child in a fixed order: cashier, cashier group, sarea, then sarea-cashier link.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    internal class UpdateCashierFormParentDomain : ParentBaseDamain, IUpdateCashierFormDomain
    {
        private UpdateCashierFormCashierChildDomain cashierChildDomain;
        private UpdateCashierFormCashierGrpChildDomain cashierGrpChildDomain;
        private UpdateCashierFormSareaChildDomain sareaChildDomain;
        private UpdateCashierFormSareaCashierChildDomain sareaCashierChildDomain;

        public UpdateCashierFormParentDomain(UpdateCashierFormCashierChildDomain cashierChildDomain,
            UpdateCashierFormCashierGrpChildDomain cashierGrpChildDomain,
            UpdateCashierFormSareaChildDomain sareaChildDomain,
            UpdateCashierFormSareaCashierChildDomain sareaCashierChildDomain)
        {
            this.cashierChildDomain = cashierChildDomain;
            this.cashierGrpChildDomain = cashierGrpChildDomain;
            this.sareaChildDomain = sareaChildDomain;
            this.sareaCashierChildDomain = sareaCashierChildDomain;
        }

        #region IUpdateCashierFormDomain Members

        IUpdateCashierFormCashierDomain IUpdateCashierFormDomain.ICashierDomain
        {
            get { return this.cashierChildDomain; }
        }

        IUpdateCashierFormCashierGrpDomain IUpdateCashierFormDomain.ICashierGrpDomain
        {
            get { return this.cashierGrpChildDomain; }
        }

        IUpdateCashierFormSareaDomain IUpdateCashierFormDomain.ISareaDomain
        {
            get { return this.sareaChildDomain; }
        }

        IUpdateCashierFormSareaCashierDomain IUpdateCashierFormDomain.ISareaCashierDomain
        {
            get { return this.sareaCashierChildDomain; }
        }
        #endregion

        /// <summary>
        /// Each child decides what clearing its source means. The sarea-cashier child has nothing
        /// to clear, because its source is the main data set table itself.
        /// </summary>
        protected override void ClearDomainSources()
        {
            this.cashierChildDomain.ClearSource();
            this.cashierGrpChildDomain.ClearSource();
            this.sareaChildDomain.ClearSource();
            this.sareaCashierChildDomain.ClearSource();
        }

        /// <summary>
        /// The cashier group and sarea children do nothing here, while the sarea-cashier child
        /// clears SAREACASHIER.
        /// </summary>
        protected override void ClearDomainsUsedMainDataSetTables()
        {
            this.cashierChildDomain.ClearUsedMainDataSetTables();
            this.cashierGrpChildDomain.ClearUsedMainDataSetTables();
            this.sareaChildDomain.ClearUsedMainDataSetTables();
            this.sareaCashierChildDomain.ClearUsedMainDataSetTables();
        }
    }
}
