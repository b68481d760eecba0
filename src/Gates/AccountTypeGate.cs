/*
 * Reads and writes account type records through the shared typed table
 * MainDataSetInstance.ACCOUNTTYPE, using Mapper to turn rows into AccountType objects and back.
 * Each edit queries the record by Id, merges the result into that table, changes row 0, then calls
 * SaveData. Deleting only sets DELFLAG to 1, and the list read filters on that flag. Because later
 * edits assume the target row sits at index 0, the table is cleared in catch or finally blocks so
 * that each load starts from an empty table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain.Gates
{
    public sealed class AccountTypeGate: BaseGate
    {
        #region Data Manipulation

        public void Add(AccountType accountType)
        {
            //Table: ACCOUNTTYPE
            // Create a new row
            try
            {
                // The key is fetched before mapping so that ObjectToRow copies it into the new
                // row; the caller's object also keeps this Id.
                accountType.Id = DBManagerInstance.GetLatestPrimatyKey(MainDataSetInstance.ACCOUNTTYPE.TableName,
                                                    MainDataSetInstance.ACCOUNTTYPE.ACCOUNTTYPEIDColumn.ColumnName);
                MainDataSet.ACCOUNTTYPERow newRow = MainDataSetInstance.ACCOUNTTYPE.NewACCOUNTTYPERow();
                MainDataSetInstance.ACCOUNTTYPE.AddACCOUNTTYPERow(Mapper.ObjectToRow(accountType, newRow));
                SaveData();
            }
            catch (Exception ex)
            {
                QuaneRen.Globals.Log.Write(ex, this);
                throw;
            }
        }

        /// <summary>
        /// Soft delete: the record stays in the table with its flag raised, so Restore can later
        /// bring it back.
        /// </summary>
        public void Delete(AccountType accountType)
        {
            try
            {
                LoadAccountType(accountType);
                // Relies on the table being empty before LoadAccountType, so the merged row is row
                // 0; if no row matched, indexing throws and the catch below logs, clears and
                // rethrows.
                MainDataSetInstance.ACCOUNTTYPE[0].DELFLAG = 1;
                SaveData();
            }
            catch (Exception ex)
            {
                QuaneRen.Globals.Log.Write(ex, this);
                // Clearing on failure drops the half-edited row, so the next call that indexes row
                // 0 does not pick it up.
                MainDataSetInstance.ACCOUNTTYPE.Clear();
                throw;
            }
        }

        public void Modify(AccountType accountType)
        {
            try
            {
                LoadAccountType(accountType);
                // Modify and Restore run the same steps; any difference between them has to come
                // from the values already set on the object passed in.
                ModifyRestoreAccountType(accountType);
                SaveData();
            }
            catch (Exception ex)
            {
                QuaneRen.Globals.Log.Write(ex, this);
                MainDataSetInstance.ACCOUNTTYPE.Clear();
                throw;
            }
        }

        public void Restore(AccountType accountType)
        {
            try
            {
                LoadAccountType(accountType);
                ModifyRestoreAccountType(accountType);
                SaveData();
            }
            catch (Exception ex)
            {
                QuaneRen.Globals.Log.Write(ex, this);
                MainDataSetInstance.ACCOUNTTYPE.Clear();
                throw;
            }
        }


        public List<AccountType> GetAccountTypeObjects(bool loadDeleted)
        {
            try
            {
                // Selects one flag value only: loadDeleted false gives "<DELFLAG column> = 0" and
                // true gives "= 1", so live and deleted rows never come back together.
                string cond = string.Format("{0} = {1}",
                        MainDataSetInstance.ACCOUNTTYPE.DELFLAGColumn.ColumnName,
                        (loadDeleted) ? 1 : 0);
                DataTable accountTypeTable = GetAccountTypeTable(cond);
                List<AccountType> accountTypeList = new List<AccountType>();
                // Merge matches the result to ACCOUNTTYPE by table name, which is why
                // GetAccountTypeTable renames it; any rows already in that table would also be
                // listed below.
                MainDataSetInstance.Merge(accountTypeTable);

                foreach (MainDataSet.ACCOUNTTYPERow row in MainDataSetInstance.ACCOUNTTYPE)
                {
                    AccountType accountType = Mapper.RowToObject(row);
                    accountTypeList.Add(accountType);
                }

                return accountTypeList;
            }
            catch (Exception ex)
            {
                QuaneRen.Globals.Log.Write(ex, this);
                throw;
            }
            finally
            {
                // Runs on success and on failure, so the shared table is empty again once the list
                // is built.
                MainDataSetInstance.ACCOUNTTYPE.Clear();
            }
        }

        // Internal method
        internal AccountType GetAccountType(int accountTypeId)
        {
            return BuildAccountType(accountTypeId);
        }

        /// <summary>
        /// Returns null when no row has the given Id; otherwise it maps row 0 of the merged table.
        /// </summary>
        private AccountType BuildAccountType(int accountTypeId)
        {
            AccountType accountType = null;

            //Table: ACCOUNTTYPE
            string cond = string.Format("{0} = {1}",
                                MainDataSetInstance.ACCOUNTTYPE.ACCOUNTTYPEIDColumn.ColumnName,
                                accountTypeId);
            DataTable table = GetAccountTypeTable(cond);

            if (table.Rows.Count > 0)
            {
                try
                {
                    MainDataSetInstance.Merge(table);
                    accountType = Mapper.RowToObject(MainDataSetInstance.ACCOUNTTYPE[0]);
                }
                finally
                {
                    // This finally sits inside the row-count check, so the table is cleared only
                    // when something was merged.
                    MainDataSetInstance.ACCOUNTTYPE.Clear();
                }

            }

            return accountType;
        }

        // Restoring and modifying are unified
        private void ModifyRestoreAccountType(AccountType accountType)
        {
            //Table: ACCOUNTTYPE
            Mapper.ObjectToRow(accountType, MainDataSetInstance.ACCOUNTTYPE[0]);
        }

        #endregion

        #region Load
        /// <summary>
        /// Fills ACCOUNTTYPE with the stored row whose Id matches, e.g. Id 5 gives the condition
        /// "&lt;id column&gt; = 5".
        /// </summary>
        private void LoadAccountType(AccountType accountType)
        {
            //Table: ACCOUNTTYPE
            string cond = string.Format("{0} = {1}",
                                MainDataSetInstance.ACCOUNTTYPE.ACCOUNTTYPEIDColumn.ColumnName,
                                accountType.Id);
            DataTable table = GetAccountTypeTable(cond);

            // With no match nothing is merged and the table is left as it was; callers still index
            // row 0 afterwards.
            if (table.Rows.Count > 0)
            {
                MainDataSetInstance.Merge(table);
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The condition is pasted after WHERE as it is, so it must be a full SQL predicate such as
        /// "&lt;column&gt; = 0".
        /// </summary>
        private DataTable GetAccountTypeTable(string condition)
        {
            // Execute query
            string sqlSelectCommand;
            sqlSelectCommand = string.Format("SELECT * FROM {0} WHERE {1}",
                                                MainDataSetInstance.ACCOUNTTYPE.TableName,
                                                condition);
            DataTable table = DBManagerInstance.GetDir(sqlSelectCommand);
            // Renaming lets DataSet.Merge fill ACCOUNTTYPE rather than add the result as a
            // separate table.
            table.TableName = MainDataSetInstance.ACCOUNTTYPE.TableName;
            
            return table;
        }
        #endregion
    }
}
