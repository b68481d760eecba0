/*
 * Stores payment schemes, each made of a header row in PAYMENTSCHEME and item rows in
 * PAYMENTSCHEMEITEMS. Every item row is keyed by scheme id, currency id and account type id.
 * Writes load the header and all of its item rows into the base class's dataset, change them in
 * memory, and persist both tables with one SaveData call. Modify and Restore reconcile the stored
 * items with the object's list: they update matches, flag missing ones ERASED and add new ones.
 * Reads come in two forms. The methods named Cut return only the header.
 * GetFullPaymentSchemeObject also fills the item list, resolving each item's currency and account
 * type through the child gates.
 */
using System;
using System.Collections.Generic;
using QuaneRen.MP2003.SAManager.Domain.Objects;
using System.Data;
using QuaneRen.Globals;
using System.Data.SqlClient;

namespace QuaneRen.MP2003.SAManager.Domain.Gates
{
	public sealed class PaymentSchemeGate : BaseGate
    {
        /// <summary>
        /// Child gates turn the currency and account type ids stored on item rows into objects when
        /// a full scheme is built.
        /// </summary>
        private CurrencyGate currencyGate = new CurrencyGate();
        private AccountTypeGate accountTypeGate = new AccountTypeGate();

        public void Add(PaymentScheme paymentScheme)
        {
            try
            {
                // The scheme Id is assigned before any item row is built, because
                // Mapper.ObjectsToRow receives the scheme together with each item when it fills an
                // item row.
                paymentScheme.Id = DBManagerInstance.GetLatestPrimatyKey(MainDataSetInstance.PAYMENTSCHEME.TableName, 
                    MainDataSetInstance.PAYMENTSCHEME.PAYMENTSCHEMEIDColumn.ColumnName);
                MainDataSet.PAYMENTSCHEMERow paymentSchemeRow = MainDataSetInstance.PAYMENTSCHEME.NewPAYMENTSCHEMERow();
                MainDataSetInstance.PAYMENTSCHEME.AddPAYMENTSCHEMERow(Mapper.ObjectToRow(paymentScheme, paymentSchemeRow));

                // Adds one new item row for each item in the object. The header and all item rows
                // are then saved by the single SaveData call below.
                foreach (PaymentSchemeItem paymentSchemeItem in paymentScheme.PaymentSchemeItems)
                {
                    MainDataSet.PAYMENTSCHEMEITEMSRow paymentSchemeItemRow = MainDataSetInstance.PAYMENTSCHEMEITEMS.NewPAYMENTSCHEMEITEMSRow();
                    MainDataSetInstance.PAYMENTSCHEMEITEMS.AddPAYMENTSCHEMEITEMSRow(Mapper.ObjectsToRow(paymentScheme, paymentSchemeItem, paymentSchemeItemRow));
                }
                SaveData();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        public void Delete(PaymentScheme paymentScheme)
        {
            try
            {
                LoadPaymentScheme(paymentScheme);
                // Loads every item row of the scheme with no DELFLAG filter, so rows that were
                // erased earlier are merged too.
                LoadPaymentSchemeItems(paymentScheme.Id);
                MainDataSetInstance.PAYMENTSCHEME[0].DELFLAG = (int)EntityFlaging.EntityDeleteStatus.ERASED;

                // Each merged item row is flagged, so the scheme and its items are erased together
                // in one save.
                foreach (MainDataSet.PAYMENTSCHEMEITEMSRow itemRow in MainDataSetInstance.PAYMENTSCHEMEITEMS)
                {
                    itemRow.DELFLAG = (int)EntityFlaging.EntityDeleteStatus.ERASED;
                }

                SaveData();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                // Both tables are cleared, because the header and item rows were merged before the
                // failure.
                MainDataSetInstance.PAYMENTSCHEME.Clear();
                MainDataSetInstance.PAYMENTSCHEMEITEMS.Clear();
                throw;
            }
        }

        public void Modify(PaymentScheme paymentScheme)
        {
            try
            {
                LoadPaymentScheme(paymentScheme);
                LoadPaymentSchemeItems(paymentScheme.Id);
                // The header is written first, then the items are reconciled. Both steps need the
                // rows merged by the two load calls above.
                ModifyRestorePaymentSchemePart(paymentScheme);
                ModifyRestorePaymentSchemeItemsPart(paymentScheme);
                SaveData();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                MainDataSetInstance.PAYMENTSCHEME.Clear();
                MainDataSetInstance.PAYMENTSCHEMEITEMS.Clear();
                throw;
            }
        }

        public void Restore(PaymentScheme paymentScheme)
        {
            try
            {
                LoadPaymentScheme(paymentScheme);
                LoadPaymentSchemeItems(paymentScheme.Id);
                // Runs the same steps as Modify. Stored rows take whatever values the mapper
                // copies from the object.
                ModifyRestorePaymentSchemePart(paymentScheme);
                ModifyRestorePaymentSchemeItemsPart(paymentScheme);
                SaveData();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                MainDataSetInstance.PAYMENTSCHEME.Clear();
                MainDataSetInstance.PAYMENTSCHEMEITEMS.Clear();
                throw;
            }
        }

        public List<PaymentScheme> GetCutPaymentSchemeObjects(bool loadDeleted)
        {
            try
            {
                // False selects only ACTIVE headers, and true selects only ERASED ones.
                string condition = String.Format("{0} = {1}",
                    MainDataSetInstance.PAYMENTSCHEME.DELFLAGColumn.ColumnName, 
                    (loadDeleted == false)
                        ? (int)EntityFlaging.EntityDeleteStatus.ACTIVE
                        : (int)EntityFlaging.EntityDeleteStatus.ERASED);
                DataTable paymentSchemeTable = GetPaymentSchemeTable(condition);
                List<PaymentScheme> resultList = new List<PaymentScheme>();
                MainDataSetInstance.Merge(paymentSchemeTable);

                // Only headers are mapped, so the returned schemes do not have their items filled
                // here.
                foreach (MainDataSet.PAYMENTSCHEMERow paymentSchemeRow in MainDataSetInstance.PAYMENTSCHEME)
                {
                    resultList.Add(Mapper.RowToObject(paymentSchemeRow));
                }

                return resultList;
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
            finally
            {
                MainDataSetInstance.PAYMENTSCHEME.Clear();
            }
        }

        public PaymentScheme GetFullPaymentSchemeObject(int paymentSchemeId)
        {
            try
            {
                // BuildPaymentSchemePart returns null for an unknown id. In that case the items
                // are not queried and null is returned.
                PaymentScheme paymentScheme = BuildPaymentSchemePart(paymentSchemeId);
                if (paymentScheme != null)
                {
                    BuildPaymentSchemeItemsPart(paymentScheme);
                }
                return paymentScheme;
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        public PaymentScheme GetCutPaymentSchemeObject(string paymentSchemeName)
        {
            // Single quotes in the name are doubled for the SQL string literal. For example, a'b
            // becomes the condition "<name column> = 'a''b'".
            string condition = String.Format("{0} = '{1}'",
                MainDataSetInstance.PAYMENTSCHEME.PAYMENTSCHEMENAMEColumn.ColumnName,
                paymentSchemeName.Replace("'", "''"));
            DataTable schemeTable = GetPaymentSchemeTable(condition);
            try
            {
                MainDataSetInstance.Merge(schemeTable);

                // Returns null when no scheme has that name. If several match, only the first
                // merged row is mapped.
                if (MainDataSetInstance.PAYMENTSCHEME.Count == 0)
                    return null;

                return Mapper.RowToObject(MainDataSetInstance.PAYMENTSCHEME[0]);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
            finally
            {
                MainDataSetInstance.PAYMENTSCHEME.Clear();
            }
        }

        /// <summary>
        /// Header-only lookup by id. The item list is not filled.
        /// </summary>
        public PaymentScheme GetCutPaymentSchemeObject(int paymentSchemeId)
        {
            try
            {
                PaymentScheme paymentScheme = BuildPaymentSchemePart(paymentSchemeId);
                return paymentScheme;
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        /// <summary>
        /// Reads the header for one id without filtering on DELFLAG. Returns null when no row
        /// exists, and clears PAYMENTSCHEME afterwards even if mapping throws.
        /// </summary>
        private PaymentScheme BuildPaymentSchemePart(int paymentSchemeId)
        {
            PaymentScheme result = null;
            string condition = String.Format("{0} = {1}",
                MainDataSetInstance.PAYMENTSCHEME.PAYMENTSCHEMEIDColumn.ColumnName,
                paymentSchemeId);
            DataTable schemeTable = GetPaymentSchemeTable(condition);
            if (schemeTable.Rows.Count != 0)
            {
                try
                {
                    MainDataSetInstance.Merge(schemeTable);
                    result = Mapper.RowToObject(MainDataSetInstance.PAYMENTSCHEME[0]);
                }
                finally
                {
                    MainDataSetInstance.PAYMENTSCHEME.Clear();
                }
            }
            return result;
        }

        /// <summary>
        /// Queries every item row of the scheme but keeps only ACTIVE ones. Each kept row is
        /// combined with its resolved currency and account type. The items table is cleared in
        /// finally whether or not a lookup fails.
        /// </summary>
        private void BuildPaymentSchemeItemsPart(PaymentScheme paymentScheme)
        {
            string condition = String.Format("{0} = {1}",
                    MainDataSetInstance.PAYMENTSCHEMEITEMS.PAYMENTSCHEMEIDColumn.ColumnName,
                    paymentScheme.Id);
            DataTable schemeItemsTable = GetPaymentSchemeItemsTable(condition);
            try
            {
                MainDataSetInstance.Merge(schemeItemsTable);
                // A fresh list replaces any items already on the object, so the result holds only
                // what this query returned.
                paymentScheme.PaymentSchemeItems = new PaymentSchemeItemList();
                foreach (MainDataSet.PAYMENTSCHEMEITEMSRow itemRow in MainDataSetInstance.PAYMENTSCHEMEITEMS)
                {
                    if (itemRow.DELFLAG == (int)EntityFlaging.EntityDeleteStatus.ACTIVE)
                    {
                        Currency currency = currencyGate.GetCurrency(itemRow.CURRENCYID);
                        AccountType accountType = accountTypeGate.GetAccountType(itemRow.ACCOUNTTYPEID);
                        paymentScheme.PaymentSchemeItems.Add(Mapper.RowToObject(itemRow, currency, accountType));
                    }
                }
            }
            finally
            {
                MainDataSetInstance.PAYMENTSCHEMEITEMS.Clear();
            }
        }

        private void ModifyRestorePaymentSchemePart(PaymentScheme paymentScheme)
        {
            Mapper.ObjectToRow(paymentScheme, MainDataSetInstance.PAYMENTSCHEME[0]);
        }

        /// <summary>
        /// Reconciles the merged item rows with the object's items by the pair of currency id and
        /// account type id. Suppose the stored rows are (C1,A1) and (C2,A1), and the object holds
        /// (C1,A1) and (C3,A2). Then (C1,A1) is updated, (C2,A1) is flagged ERASED, and (C3,A2) is
        /// added as a new row.
        /// </summary>
        private void ModifyRestorePaymentSchemeItemsPart(PaymentScheme paymentScheme)
        {
            List<PaymentSchemeItem> paymentSchemeItems = paymentScheme.PaymentSchemeItems;
            foreach (MainDataSet.PAYMENTSCHEMEITEMSRow itemRow in MainDataSetInstance.PAYMENTSCHEMEITEMS)
            {
                // The match reads Currency.Id and AccountType.Id on every item, so each item must
                // have both set.
                PaymentSchemeItem paymentItem = paymentSchemeItems.Find(
                    delegate(PaymentSchemeItem paymentSchemeItem)
                        {
                            return paymentSchemeItem.Currency.Id == itemRow.CURRENCYID &&
                                   paymentSchemeItem.AccountType.Id == itemRow.ACCOUNTTYPEID;
                        }
                    );
                if (paymentItem == null)
                {
                    itemRow.DELFLAG = (int)EntityFlaging.EntityDeleteStatus.ERASED;
                    continue;
                }
                // A matched row is overwritten with the item's values through the same mapper used
                // when adding items.
                Mapper.ObjectsToRow(paymentScheme, paymentItem, itemRow);
            }

            foreach (PaymentSchemeItem paymentSchemeItem in paymentSchemeItems)
            {
                // Looks the row up by its three-column key. Items matched in the first loop are
                // found here and not added twice. Only items without any stored row get a new one.
                MainDataSet.PAYMENTSCHEMEITEMSRow itemRow = MainDataSetInstance.PAYMENTSCHEMEITEMS.FindByPAYMENTSCHEMEIDCURRENCYIDACCOUNTTYPEID(
                    paymentScheme.Id,
                    paymentSchemeItem.Currency.Id,
                    paymentSchemeItem.AccountType.Id);
                if (itemRow == null)
                {
                    MainDataSetInstance.PAYMENTSCHEMEITEMS.AddPAYMENTSCHEMEITEMSRow(Mapper.ObjectsToRow(
                        paymentScheme, paymentSchemeItem, MainDataSetInstance.PAYMENTSCHEMEITEMS.NewPAYMENTSCHEMEITEMSRow()));
                }
            }
        }

        /// <summary>
        /// Merges the header only when it exists. The callers then read PAYMENTSCHEME row 0 without
        /// checking, so the scheme must exist.
        /// </summary>
        private void LoadPaymentScheme(PaymentScheme paymentScheme)
        {
            string condition = String.Format("{0} = {1}",
                MainDataSetInstance.PAYMENTSCHEME.PAYMENTSCHEMEIDColumn.ColumnName,
                paymentScheme.Id);
            DataTable paymentSchemeTable = GetPaymentSchemeTable(condition);
            if (paymentSchemeTable.Rows.Count != 0)
            {
                MainDataSetInstance.Merge(paymentSchemeTable);
            }
        }

        /// <summary>
        /// Merges item rows only when the query returns some. A scheme with no stored items leaves
        /// PAYMENTSCHEMEITEMS empty, and reconciliation then only adds rows.
        /// </summary>
        private void LoadPaymentSchemeItems(int paymentSchemeId)
        {
            string condition = String.Format("{0} = {1}",
                MainDataSetInstance.PAYMENTSCHEMEITEMS.PAYMENTSCHEMEIDColumn.ColumnName,
                paymentSchemeId);
            DataTable paymentSchemeTable = GetPaymentSchemeItemsTable(condition);
            if (paymentSchemeTable.Rows.Count != 0)
            {
                MainDataSetInstance.Merge(paymentSchemeTable);
            }
        }

        private DataTable GetPaymentSchemeTable(string condition)
        {
            string query = String.Format("SELECT * FROM {0} WHERE {1}",
                MainDataSetInstance.PAYMENTSCHEME.TableName,
                condition);

            DataTable schemeTable = DBManagerInstance.GetDir(query);
            // The table name must match PAYMENTSCHEME for DataSet.Merge to put the rows into that
            // typed table.
            schemeTable.TableName = MainDataSetInstance.PAYMENTSCHEME.TableName;
            return schemeTable;
        }

        private DataTable GetPaymentSchemeItemsTable(string condition)
        {
            string query = String.Format("SELECT * FROM {0} WHERE {1}",
                MainDataSetInstance.PAYMENTSCHEMEITEMS.TableName,
                condition);

            DataTable schemeItemsTable = DBManagerInstance.GetDir(query);
            // Renamed to PAYMENTSCHEMEITEMS so the merged rows land in the items table, where the
            // three-column FindBy lookup can see them.
            schemeItemsTable.TableName = MainDataSetInstance.PAYMENTSCHEMEITEMS.TableName;
            return schemeItemsTable;
        }
    }
}
