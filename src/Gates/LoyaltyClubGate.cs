/*
 * Reads and writes loyalty club records through the LOYALTYCLUB table of the base class's dataset,
 * following the pattern of the other gates. Writes load the stored row, change row 0 and call
 * SaveData. Reads merge query results, map each row, and clear the table in a finally block. A
 * club row refers by id to a currency, two account types (ACCUMACCOUNTTYPEID and
 * BONUSACCOUNTTYPEID) and an optional client form. The reads resolve these through child gates
 * before Mapper.RowToObject combines them into one LoyaltyClub. Deletion is soft: DELFLAG is set
 * to ERASED and the row stays.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.SAManager.Domain.Objects;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain.Gates
{
    public sealed class LoyaltyClubGate : BaseGate
    {
        /// <summary>
        /// Each LoyaltyClubGate creates its own child gates. The child gates are used only to
        /// resolve the ids stored in club rows into objects.
        /// </summary>
        private CurrencyGate currencyGate = new CurrencyGate();
        private AccountTypeGate accountTypeGate = new AccountTypeGate();
        private ClientFormGate clientFormGate = new ClientFormGate();

        public void Add(LoyaltyClub loyaltyClub)
        {
            try
            {
                // The Id is set on the object before mapping, so the new row is built with its key
                // already in place.
                loyaltyClub.Id = DBManagerInstance.GetLatestPrimatyKey(MainDataSetInstance.LOYALTYCLUB.TableName, MainDataSetInstance.LOYALTYCLUB.LOYALTYCLUBIDColumn.ColumnName);
                MainDataSet.LOYALTYCLUBRow loyaltyClubRow = MainDataSetInstance.LOYALTYCLUB.NewLOYALTYCLUBRow();
                MainDataSetInstance.LOYALTYCLUB.AddLOYALTYCLUBRow(Mapper.ObjectToRow(loyaltyClub, loyaltyClubRow));
                SaveData();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        public void Delete(LoyaltyClub loyaltyClub)
        {
            try
            {
                // LoadLoyaltyClub merges the stored row, and the next line reads row 0 without
                // checking. The club must therefore exist, or the indexer throws into the catch
                // below.
                LoadLoyaltyClub(loyaltyClub);
                MainDataSetInstance.LOYALTYCLUB[0].DELFLAG = (int) EntityFlaging.EntityDeleteStatus.ERASED;
                SaveData();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                MainDataSetInstance.LOYALTYCLUB.Clear();
                throw;
            }
        }

        public void Modify(LoyaltyClub loyaltyClub)
        {
            try
            {
                LoadLoyaltyClub(loyaltyClub);
                // Overwrites the loaded row with the object's values through the mapper before
                // saving.
                ModifyRestoreLoyaltyClub(loyaltyClub);
                SaveData();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                MainDataSetInstance.LOYALTYCLUB.Clear();
                throw;
            }
        }

        public void Restore(LoyaltyClub loyaltyClub)
        {
            try
            {
                LoadLoyaltyClub(loyaltyClub);
                // Runs the same steps as Modify. The stored row receives whatever
                // Mapper.ObjectToRow copies from the object.
                ModifyRestoreLoyaltyClub(loyaltyClub);
                SaveData();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                MainDataSetInstance.LOYALTYCLUB.Clear();
                throw;
            }
        }

        public List<LoyaltyClub> GetLoyaltyClubObjects(bool loadDeleted)
        {
            try
            {
                // False selects only ACTIVE rows, and true selects only ERASED rows. Neither value
                // returns both.
                string condition = String.Format("{0} = {1}",
                    MainDataSetInstance.LOYALTYCLUB.DELFLAGColumn.ColumnName,
                    (loadDeleted == false)
                        ? (int) EntityFlaging.EntityDeleteStatus.ACTIVE
                        : (int) EntityFlaging.EntityDeleteStatus.ERASED);
                DataTable loyaltyClubTable = GetLoyaltyClubTable(condition);
                List<LoyaltyClub> resultList = new List<LoyaltyClub>();
                MainDataSetInstance.Merge(loyaltyClubTable);
                foreach (MainDataSet.LOYALTYCLUBRow loyaltyClubRow in MainDataSetInstance.LOYALTYCLUB)
                {
                    // These lookups run while LOYALTYCLUB still holds the merged rows. The
                    // currency gate clears only CURRENCY, so the loop's table stays intact. A
                    // currency id with no matching row yields null, which is passed on to the
                    // mapper.
                    Currency currency = currencyGate.GetCurrency(loyaltyClubRow.CURRENCYID);
                    AccountType accumAccountType =
                        accountTypeGate.GetAccountType(loyaltyClubRow.ACCUMACCOUNTTYPEID);
                    AccountType bonusAccountType =
                        accountTypeGate.GetAccountType(loyaltyClubRow.BONUSACCOUNTTYPEID);
                    ClientForm clientForm = null;
                    // CLNTFORMID is nullable, and reading a null column through a typed-row
                    // property throws. The IsNull check guards that read, and clientForm stays
                    // null when the column is null.
                    if (!loyaltyClubRow.IsCLNTFORMIDNull())
                    {
                        clientForm = clientFormGate.GetCutClientFormObject(loyaltyClubRow.CLNTFORMID);
                    }
                    LoyaltyClub loyaltyClub = Mapper.RowToObject(
                        loyaltyClubRow, currency, accumAccountType, bonusAccountType, clientForm);
                    resultList.Add(loyaltyClub);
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
                // Clearing in finally empties LOYALTYCLUB on success and on failure, so the
                // returned list is the only place the results remain.
                MainDataSetInstance.LOYALTYCLUB.Clear();
            }
        }

        /// <summary>
        /// Same resolution steps as the listing but for one id, and it does not filter on DELFLAG.
        /// Returns null when no row has that id, and clears LOYALTYCLUB afterwards even if a child
        /// lookup throws.
        /// </summary>
        private LoyaltyClub BuildLoyaltyClub(int loyaltyClubId)
        {
            LoyaltyClub result = null;
            string condition = String.Format("{0} = {1}",
                MainDataSetInstance.LOYALTYCLUB.LOYALTYCLUBIDColumn.ColumnName
                , loyaltyClubId);
            DataTable loyaltyClubTable = GetLoyaltyClubTable(condition);
            if (loyaltyClubTable.Rows.Count != 0)
            {
                try
                {
                    MainDataSetInstance.Merge(loyaltyClubTable);
                    Currency currency =
                        currencyGate.GetCurrency(MainDataSetInstance.LOYALTYCLUB[0].CURRENCYID);
                    AccountType accumAccountType =
                        accountTypeGate.GetAccountType(MainDataSetInstance.LOYALTYCLUB[0].ACCUMACCOUNTTYPEID);
                    AccountType bonusAccountType =
                        accountTypeGate.GetAccountType(MainDataSetInstance.LOYALTYCLUB[0].BONUSACCOUNTTYPEID);
                    ClientForm clientForm = null;
                    if (!MainDataSetInstance.LOYALTYCLUB[0].IsCLNTFORMIDNull())
                    {
                        clientForm = clientFormGate.GetCutClientFormObject(MainDataSetInstance.LOYALTYCLUB[0].CLNTFORMID);
                    }
                    result = Mapper.RowToObject(MainDataSetInstance.LOYALTYCLUB[0]
                        , currency
                        , accumAccountType
                        , bonusAccountType
                        , clientForm);
                }
                finally
                {
                    MainDataSetInstance.LOYALTYCLUB.Clear();
                }
            }
            return result;
        }

        private void ModifyRestoreLoyaltyClub(LoyaltyClub loyaltyClub)
        {
            // Writes the object's values onto row 0, which LoadLoyaltyClub is expected to have
            // just merged.
            Mapper.ObjectToRow(loyaltyClub, MainDataSetInstance.LOYALTYCLUB[0]);
        }

        /// <summary>
        /// Merges only when a row was found and does not clear beforehand, so the loaded row lands
        /// at index 0 only if LOYALTYCLUB was empty.
        /// </summary>
        private void LoadLoyaltyClub(LoyaltyClub loyaltyClub)
        {
            string condition = String.Format("{0} = {1}", 
                MainDataSetInstance.LOYALTYCLUB.LOYALTYCLUBIDColumn.ColumnName, 
                loyaltyClub.Id);
            DataTable loyaltyClubTable = GetLoyaltyClubTable(condition);
            if (loyaltyClubTable.Rows.Count != 0)
            {
                MainDataSetInstance.Merge(loyaltyClubTable);
            }
        }

        private DataTable GetLoyaltyClubTable(string condition)
        {
            string query = String.Format("SELECT * FROM {0} WHERE {1}",
                MainDataSetInstance.LOYALTYCLUB.TableName,
                condition);

            DataTable loyaltyClubTable = DBManagerInstance.GetDir(query);
            // The table name must match LOYALTYCLUB for DataSet.Merge to put the rows into that
            // typed table.
            loyaltyClubTable.TableName = MainDataSetInstance.LOYALTYCLUB.TableName;
            return loyaltyClubTable;
        }

        /// <summary>
        /// Entry point for other gates to fetch one club by id. Returns null when none exists.
        /// </summary>
        internal LoyaltyClub GetLoyaltyClub(int loyaltyClubId)
        {
            return BuildLoyaltyClub(loyaltyClubId);
        }
    }
}
