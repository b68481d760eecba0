/*
 * Reads and writes company records through the shared typed table MainDataSetInstance.COMPANY,
 * mapping rows to and from Company objects with Mapper. Edits query the record by Id, merge it
 * into the table, change row 0 and call SaveData; deleting only sets DELFLAG to 1. Listing selects
 * the companies of one group with a chosen flag value. The table is cleared after listing and
 * after failed edits, so each load starts empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.SAManager.Domain.Objects;

namespace QuaneRen.MP2003.SAManager.Domain.Gates
{
    public sealed class CompanyGate: BaseGate
    {
        #region Data Manipulation

        public void Add(Company company)
        {
            //Table: COMPANY
            // Create a new row
            try
            {
                // The key is assigned before ObjectToRow, so the new row and the caller's object
                // both carry it.
                company.Id = DBManagerInstance.GetLatestPrimatyKey(MainDataSetInstance.COMPANY.TableName,
                                                    MainDataSetInstance.COMPANY.COMPANYIDColumn.ColumnName);
                MainDataSet.COMPANYRow newRow = MainDataSetInstance.COMPANY.NewCOMPANYRow();
                MainDataSetInstance.COMPANY.AddCOMPANYRow(Mapper.ObjectToRow(company, newRow));
                SaveData();
            }
            catch (Exception ex)
            {
                QuaneRen.Globals.Log.Write(ex, this);
                throw;
            }
        }

        public void Delete(Company company)
        {
            try
            {
                LoadCompany(company);
                // Row 0 is the company merged by LoadCompany; if none matched, indexing throws and
                // the catch clears and rethrows.
                MainDataSetInstance.COMPANY[0].DELFLAG = 1;
                SaveData();
            }
            catch (Exception ex)
            {
                QuaneRen.Globals.Log.Write(ex, this);
                // Drops the partly edited row so that a later row-0 lookup starts from an empty
                // table.
                MainDataSetInstance.COMPANY.Clear();
                throw;
            }
        }

        public void Modify(Company company)
        {
            try
            {
                LoadCompany(company);
                // Shared by Modify and Restore; the object's current values overwrite the loaded
                // row.
                ModifyRestoreCompany(company);
                SaveData();
            }
            catch (Exception ex)
            {
                QuaneRen.Globals.Log.Write(ex, this);
                MainDataSetInstance.COMPANY.Clear();
                throw;
            }
        }

        public void Restore(Company company)
        {
            try
            {
                LoadCompany(company);
                ModifyRestoreCompany(company);
                SaveData();
            }
            catch (Exception ex)
            {
                QuaneRen.Globals.Log.Write(ex, this);
                MainDataSetInstance.COMPANY.Clear();
                throw;
            }
        }

        /// <summary>
        /// Synchronized locks on this instance, so concurrent calls on one gate cannot interleave
        /// the merge, loop and clear on the shared COMPANY table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public List<Company> GetCompanyObjects(CompanyGrp companyGrp, bool loadDeleted)
        {
            try
            {

                // Example: group Id 3 with loadDeleted false gives "<group column> = 3 and
                // <DELFLAG column> = 0"; true returns only deleted companies.
                string cond = string.Format("{0} = {1} and {2} = {3}",
                        MainDataSetInstance.COMPANY.COMPANYGRPIDColumn.ColumnName,
                        companyGrp.Id,
                        MainDataSetInstance.COMPANY.DELFLAGColumn.ColumnName,
                        (loadDeleted) ? 1 : 0);
                DataTable companyTable = GetCompanyTable(cond);
                List<Company> companyList = new List<Company>();
                MainDataSetInstance.Merge(companyTable);

                // Iterates the whole shared table, so it relies on the table holding only the rows
                // just merged.
                foreach (MainDataSet.COMPANYRow row in MainDataSetInstance.COMPANY)
                {
                    Company company = Mapper.RowToObject(row);
                    companyList.Add(company);
                }

                return companyList;
            }
            catch (Exception ex)
            {
                QuaneRen.Globals.Log.Write(ex, this);
                throw;
            }
            finally
            {
                // Empties the table whether the list was built or an exception was thrown.
                MainDataSetInstance.COMPANY.Clear();
            }
        }

        // Restoring and modifying are unified
        private void ModifyRestoreCompany(Company company)
        {
            Mapper.ObjectToRow(company, MainDataSetInstance.COMPANY[0]);
        }

        #endregion

        #region Load
        /// <summary>
        /// Merges the row matching company.Id into COMPANY; with no match the table is left
        /// unchanged.
        /// </summary>
        private void LoadCompany(Company company)
        {
            //Table: COMPANY
            string cond = string.Format("{0} = {1}",
                                MainDataSetInstance.COMPANY.COMPANYIDColumn.ColumnName,
                                company.Id);
            DataTable table = GetCompanyTable(cond);

            if (table.Rows.Count > 0)
            {
                MainDataSetInstance.Merge(table);
            }
        }

        #endregion

        #region Helpers

        private DataTable GetCompanyTable(string condition)
        {
            // Execute query
            string sqlSelectCommand;
            sqlSelectCommand = string.Format("SELECT * FROM {0} WHERE {1}",
                                                MainDataSetInstance.COMPANY.TableName,
                                                condition);
            DataTable table = DBManagerInstance.GetDir(sqlSelectCommand);
            // The name must match COMPANY so that Merge fills that table instead of adding a new
            // one.
            table.TableName = MainDataSetInstance.COMPANY.TableName;

            return table;
        }
        #endregion
    }
}
