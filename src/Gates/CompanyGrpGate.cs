/*
 * Reads and writes company group records through the shared typed table
 * MainDataSetInstance.COMPANYGRP, mapping rows with Mapper. Add, Delete, Modify and Restore work
 * like the other gates: query by Id, merge, change row 0, then SaveData, with deletion only
 * setting DELFLAG to 1. Listing loads every group and passes them to Group.GreateTree, returning
 * its result as a new list. Company rows can also be read per group through the COMPANY table.
 * Both query helpers drop the WHERE clause when given an empty condition.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.SAManager.Domain.Objects;
using QuaneRen.MP2003.SAManager.Domain.BaseFunctionality;

namespace QuaneRen.MP2003.SAManager.Domain.Gates
{
    public sealed class CompanyGrpGate : BaseGate
    {
        #region Data Manipulation

        public void Add(CompanyGrp companyGrp)
        {
            try
            {
                // Taking the key first means ObjectToRow writes it into the new row and the
                // caller's object keeps it.
                companyGrp.Id = DBManagerInstance.GetLatestPrimatyKey(MainDataSetInstance.COMPANYGRP.TableName,
                                                    MainDataSetInstance.COMPANYGRP.COMPANYGRPIDColumn.ColumnName);
                MainDataSet.COMPANYGRPRow newRow = MainDataSetInstance.COMPANYGRP.NewCOMPANYGRPRow();
                MainDataSetInstance.COMPANYGRP.AddCOMPANYGRPRow(Mapper.ObjectToRow(companyGrp, newRow));
                SaveData();
            }
            catch (Exception ex)
            {
                QuaneRen.Globals.Log.Write(ex, this);
                throw;
            }
        }

        public void Delete(CompanyGrp companyGrp)
        {
            try
            {
                LoadCompanyGrp(companyGrp);
                // Assumes the table was empty before loading, so the merged group is row 0; an
                // empty result makes this index throw into the catch.
                MainDataSetInstance.COMPANYGRP[0].DELFLAG = 1;
                SaveData();
            }
            catch (Exception ex)
            {
                QuaneRen.Globals.Log.Write(ex, this);
                // Clearing after a failure keeps the half-edited row away from the next row-0
                // lookup.
                MainDataSetInstance.COMPANYGRP.Clear();
                throw;
            }
        }

        public void Modify(CompanyGrp companyGrp)
        {
            try
            {
                LoadCompanyGrp(companyGrp);
                // Modify and Restore differ only in name; both copy the object's values onto the
                // loaded row.
                ModifyRestoreCompanyGrp(companyGrp);
                SaveData();
            }
            catch (Exception ex)
            {
                QuaneRen.Globals.Log.Write(ex, this);
                MainDataSetInstance.COMPANYGRP.Clear();
                throw;
            }
        }

        public void Restore(CompanyGrp companyGrp)
        {
            try
            {
                LoadCompanyGrp(companyGrp);
                ModifyRestoreCompanyGrp(companyGrp);
                SaveData();
            }
            catch (Exception ex)
            {
                QuaneRen.Globals.Log.Write(ex, this);
                MainDataSetInstance.COMPANYGRP.Clear();
                throw;
            }
        }

        /// <summary>
        /// Unlike the other list methods there is no DELFLAG filter, so deleted groups are returned
        /// as well.
        /// </summary>
        public List<CompanyGrp> GetCompanyGrpObjects()
        {
            try
            {
                List<CompanyGrp> companyGrpList = new List<CompanyGrp>();
                // An empty condition makes GetCompanyGrpTable issue a plain SELECT with no WHERE,
                // loading every row.
                DataTable companyGrpTable = GetCompanyGrpTable(string.Empty);
                MainDataSetInstance.Merge(companyGrpTable);

                // Every merged row is mapped first; the flat array is then handed to
                // Group.GreateTree and its result is copied into a new list.
                foreach (MainDataSet.COMPANYGRPRow row in MainDataSetInstance.COMPANYGRP)
                {
                    CompanyGrp companyGrp = Mapper.RowToObject(row);
                    companyGrpList.Add(companyGrp);
                }

                // Create the tree
                return new List<CompanyGrp>(BaseFunctionality.Group.GreateTree<CompanyGrp>(companyGrpList.ToArray()));
            }
            catch (Exception ex)
            {
                QuaneRen.Globals.Log.Write(ex, this);
                throw;
            }
            finally
            {
                // Runs after the return value is built and also on failure, leaving COMPANYGRP
                // empty for the next load.
                MainDataSetInstance.COMPANYGRP.Clear();
            }
        }


        // Restoring and modifying are unified
        private void ModifyRestoreCompanyGrp(CompanyGrp companyGrp)
        {
            Mapper.ObjectToRow(companyGrp, MainDataSetInstance.COMPANYGRP[0]);
        }

        /// <summary>
        /// Reads the companies of one group with the chosen flag value, e.g. group 7 and
        /// loadDeleted true gives "&lt;group column&gt; = 7 and &lt;DELFLAG column&gt; = 1".
        /// </summary>
        private List<Company> GetCompanyObjects(CompanyGrp companyGrp, bool loadDeleted)
        {
            try
            {
                string cond = string.Format("{0} = {1} and {2} = {3}",
                        MainDataSetInstance.COMPANY.COMPANYGRPIDColumn.ColumnName,
                        companyGrp.Id,
                        MainDataSetInstance.COMPANY.DELFLAGColumn.ColumnName,
                        (loadDeleted) ? 1 : 0);
                DataTable companyTable = GetCompanyTable(cond);
                List<Company> companyList = new List<Company>();
                MainDataSetInstance.Merge(companyTable);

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
                // Clears the shared COMPANY table so that rows from this read do not show up in
                // the next merge.
                MainDataSetInstance.COMPANY.Clear();
            }
        }

        #endregion

        #region Load
        /// <summary>
        /// Fetches the group with the object's Id and merges it only when a row came back.
        /// </summary>
        private void LoadCompanyGrp(CompanyGrp companyGrp)
        {
            //Table: COMPANYGRP
            string cond = string.Format("{0} = {1}",
                                MainDataSetInstance.COMPANYGRP.COMPANYGRPIDColumn.ColumnName,
                                companyGrp.Id);
            DataTable table = GetCompanyGrpTable(cond);

            if (table.Rows.Count > 0)
            {
                MainDataSetInstance.Merge(table);
            }
        }

        #endregion

        #region Helpers

        private DataTable GetCompanyTable(string condition)
        {
            string sqlSelectCommand;
            // A null or empty condition gives a query without WHERE; otherwise the condition is
            // appended as written.
            if (string.IsNullOrEmpty(condition))
            {
                sqlSelectCommand = string.Format("SELECT * FROM {0}",
                                                    MainDataSetInstance.COMPANY.TableName);

            }
            else
            {
                sqlSelectCommand = string.Format("SELECT * FROM {0} WHERE {1}",
                                                    MainDataSetInstance.COMPANY.TableName,
                                                    condition);


            }
            DataTable table = DBManagerInstance.GetDir(sqlSelectCommand);
            table.TableName = MainDataSetInstance.COMPANY.TableName;

            return table;
        }

        private DataTable GetCompanyGrpTable(string condition)
        {
            // Execute query
            string sqlSelectCommand;
            // Same rule as the company helper: an empty condition selects all groups.
            if (string.IsNullOrEmpty(condition))
            {
                sqlSelectCommand = string.Format("SELECT * FROM {0}",
                                                    MainDataSetInstance.COMPANYGRP.TableName);

            }
            else
            {
                sqlSelectCommand = string.Format("SELECT * FROM {0} WHERE {1}",
                                                    MainDataSetInstance.COMPANYGRP.TableName,
                                                    condition);


            }
            DataTable table = DBManagerInstance.GetDir(sqlSelectCommand);
            // Naming the result after COMPANYGRP lets Merge put the rows into that table.
            table.TableName = MainDataSetInstance.COMPANYGRP.TableName;

            return table;
        }
        #endregion

    }
}
