/*
 * Reads and writes currency records by using the CURRENCY table of the base class's dataset as a
 * scratch area between a database query and a save. The write methods share one sequence.
 * GetCurrencyTable queries the matching row, LoadCurrency merges it into CURRENCY, row 0 is
 * changed, and SaveData is called. The read methods merge the query result, turn each row into a
 * Currency with Mapper, and then clear the table. Reads clear CURRENCY in a finally block and
 * writes clear it when they fail, so the next call normally starts from an empty table. Deletion
 * is soft: the row stays and only DELFLAG changes.
 */
using System;
using System.Collections.Generic;
using QuaneRen.MP2003.SAManager.Domain.Objects;
using System.Data;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain.Gates
{
	public sealed class CurrencyGate : BaseGate
    {
        public void Add(Currency currency)
        {
            try
            {
                // The key is assigned to the object before mapping, so the new row is built from
                // an object that already carries its Id. The caller's object keeps that Id even if
                // the save fails.
                currency.Id = DBManagerInstance.GetLatestPrimatyKey(MainDataSetInstance.CURRENCY.TableName, MainDataSetInstance.CURRENCY.CURRENCYIDColumn.ColumnName);
                MainDataSet.CURRENCYRow cardRow = MainDataSetInstance.CURRENCY.NewCURRENCYRow();
                MainDataSetInstance.CURRENCY.AddCURRENCYRow(Mapper.ObjectToRow(currency, cardRow));
                SaveData();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                // Clearing removes the unsaved row, so later reads and loads do not find it in
                // CURRENCY.
                MainDataSetInstance.CURRENCY.Clear();
                throw;
            }
        }

        public void Delete(Currency currency)
        {
            try
            {
                // The next line reads row 0 without checking, so the currency must exist in the
                // database. If no row matches, the indexer throws, and the catch below clears the
                // table and rethrows.
                LoadCurrency(currency);
                MainDataSetInstance.CURRENCY[0].DELFLAG = (int)EntityFlaging.EntityDeleteStatus.ERASED;
                SaveData();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                MainDataSetInstance.CURRENCY.Clear();
                throw;
            }
        }

        public void Modify(Currency currency)
        {
            try
            {
                LoadCurrency(currency);
                // Copies the object's values onto the loaded row. SaveData then writes whatever
                // Mapper.ObjectToRow put there.
                ModifyRestoreCurrency(currency);
                SaveData();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                MainDataSetInstance.CURRENCY.Clear();
                throw;
            }
        }

        public void Restore(Currency currency)
        {
            try
            {
                LoadCurrency(currency);
                // Runs exactly the same steps as Modify. The row takes whatever values
                // Mapper.ObjectToRow copies from the object.
                ModifyRestoreCurrency(currency);
                SaveData();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                MainDataSetInstance.CURRENCY.Clear();
                throw;
            }
        }

        public List<Currency> GetCurrencyObjects(bool loadDeleted)
        {
            try
            {
                // loadDeleted selects one status, not both. False gives the rows with DELFLAG =
                // ACTIVE, and true gives only the ERASED rows, so active currencies are not in the
                // true result.
                string condition = String.Format("{0} = {1}",
                    MainDataSetInstance.CURRENCY.DELFLAGColumn.ColumnName,
                    (loadDeleted == false)
                        ? (int)EntityFlaging.EntityDeleteStatus.ACTIVE
                        : (int)EntityFlaging.EntityDeleteStatus.ERASED);
                DataTable collaterTable = GetCurrencyTable(condition);
                List<Currency> resultList = new List<Currency>();
                // Merge places the rows into CURRENCY because GetCurrencyTable renamed the query
                // result to that table's name.
                MainDataSetInstance.Merge(collaterTable);
                foreach (MainDataSet.CURRENCYRow currencyRow in MainDataSetInstance.CURRENCY)
                {
                    Currency currency = Mapper.RowToObject(currencyRow);
                    resultList.Add(currency);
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
                // The table is cleared on success as well, so after the call the rows exist only
                // in the returned objects.
                MainDataSetInstance.CURRENCY.Clear();
            }
        }

        internal Currency GetCurrency(int currencyId)
        {
            return BuildCurrency(currencyId);
        }

        /// <summary>
        /// Returns null when no row has the id. For id 5, the condition reads "&lt;CURRENCYID
        /// column&gt; = 5".
        /// </summary>
        private Currency BuildCurrency(int currencyId)
        {
            Currency result = null;
            string condition = String.Format("{0} = {1}",
                MainDataSetInstance.CURRENCY.CURRENCYIDColumn.ColumnName,
                currencyId);
            DataTable collaterTable = GetCurrencyTable(condition);
            if (collaterTable.Rows.Count != 0)
            {
                try
                {
                    MainDataSetInstance.Merge(collaterTable);
                    result = Mapper.RowToObject(MainDataSetInstance.CURRENCY[0]);
                }
                finally
                {
                    // Clearing in finally empties CURRENCY even if the mapper throws. The
                    // exception itself still reaches the caller.
                    MainDataSetInstance.CURRENCY.Clear();
                }
            }
            return result;
        }

        private void ModifyRestoreCurrency(Currency currency)
        {
            Mapper.ObjectToRow(currency, MainDataSetInstance.CURRENCY[0]);
        }

        /// <summary>
        /// Merges only when the query returned rows and leaves CURRENCY untouched otherwise. It
        /// does not clear the table first, so it relies on the table being empty to make the row it
        /// loads row 0.
        /// </summary>
        private void LoadCurrency(Currency currency)
        {
            string condition = String.Format("{0} = {1}", 
                MainDataSetInstance.CURRENCY.CURRENCYIDColumn.ColumnName, 
                currency.Id);
            DataTable currencyTable = GetCurrencyTable(condition);
            if (currencyTable.Rows.Count != 0)
            {
                MainDataSetInstance.Merge(currencyTable);
            }
        }

        private DataTable GetCurrencyTable(string condition)
        {
            string query = String.Format("SELECT * FROM {0} WHERE {1}",
                MainDataSetInstance.CURRENCY.TableName,
                condition);

            DataTable currencyTable = DBManagerInstance.GetDir(query);
            // Renaming the result to the CURRENCY table's name lets DataSet.Merge put the rows
            // into that typed table rather than add a separate one.
            currencyTable.TableName = MainDataSetInstance.CURRENCY.TableName;
            return currencyTable;
        }
    }
}
