/*
 * Keeps a display table of cashiers, each joined with its group name, and soft-deletes cashiers in
 * the shared main data set. A load method fills the display table from the database with either
 * active or deleted cashiers, chosen by delete flag, and keys it on cashier id. Delete merges the
 * cashier and its SAREACASHIER link rows into the main data set and sets their delete flags there.
 * UpdateSource later replays the pending CASHIER changes held by ModificationManager onto the
 * display table and finds rows by that id key, so a load must run before it.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	using System;
	using System.Data;
	using QuaneRen.Globals;

    /// <summary>
    /// One instance serves as the show, delete and top-level cashier domain, and the interface
    /// properties below return the object itself.
    /// </summary>
    internal class CashierFormCashierChildDomain : ChildBaseDamain,
        ICashierFormDeleteCashierDomain, ICashierFormShowCashierDomain, ICashierFormCashierDomain
    {
        private DBManager dbManager;
        /// <summary>
        /// Display table handed out through Source. It is created empty here so Source and
        /// ClearSource work before the first load, and each load replaces it with the query result.
        /// </summary>
        private DataTable cashierTable;
        /// <summary>
        /// Trace text of the last Delete call, used only for logging.
        /// </summary>
        private string message;
        /// <summary>
        /// Permission set for the current user, scoped to the Cashier permission object.
        /// </summary>
        private Permissions permissions;

        public CashierFormCashierChildDomain(DBManager dbManager, MainDataSet mainDataSet, ICurrentSAUserPermissionsDomain userPermissions)
            : base(mainDataSet)
        {
            this.dbManager = dbManager;
            this.permissions = new Permissions(userPermissions, QuaneRen.MP2003.Globals.UserPermission.PermissionObject.Cashier);
            this.cashierTable = new DataTable(CashierTableName);
        }

        IPermissions ICashierFormCashierDomain.IPermissions
        {
            get { return this.permissions; }
        }

        ICashierFormShowCashierDomain ICashierFormCashierDomain.IShow
        {
            get { return this; }
        }

        ICashierFormDeleteCashierDomain ICashierFormCashierDomain.IDelete
        {
            get { return this; }
        }

        #region ICashierFormShowCashierDomain Members

        void ICashierFormShowCashierDomain.LoadNotDeletedData()
        {
            Log.Write("LoadNotDeletedData()", Log.MessageType.Traceinfo, this);
            try
            {
                this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
                this.SendInfoEventToInterface(DomainResourceManager.GetString("DOMAINMESSAGE_Loading_Cashier"));
                string fields = string.Format("{0},{1},{2},{3}",
                    CashierCashierIdColumnName,
                    CashierCashierNameColumnName,
                    CashierCashierDisabledColumnName,
                    CashierGrpCashierGrpNameColumnName);
                // Joins each cashier to its group through the group id and keeps only rows whose
                // delete flag is 0.
                string where = string.Format("{0}.{1} = {2}.{3} and {0}.{4} = {5}",
                    CashierTableName,
                    CashierCashierGrpIdColumnName,
                    CashierGrpTableName,
                    CashierGrpCashierGrpIdColumnName,
                    CashierDelflagColumnName, 0);
                string query = string.Format("SELECT {0} FROM {1},{2} WHERE {3}",
                    fields,
                    CashierTableName,
                    CashierGrpTableName,
                    where);
                // The query result replaces the display table, so the table name is set again
                // afterwards.
                this.cashierTable = this.dbManager.GetDir(query);
                this.cashierTable.TableName = CashierTableName;
                // UpdateSource finds rows with Rows.Find, which needs this cashier id key and
                // throws on a table that has no primary key.
                this.cashierTable.PrimaryKey = new DataColumn[] { this.cashierTable.Columns[CashierCashierIdColumnName] };
            }
            catch (Exception e)
            {
                Log.Write(e, this);
                throw;
            }
            finally
            {
                // This runs in finally, so the interface gets the finished event even when the
                // query fails and the exception is rethrown.
                this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
            }
        }

        void ICashierFormShowCashierDomain.LoadDeletedData()
        {
            Log.Write("LoadDeletedData()", Log.MessageType.Traceinfo, this);
            try
            {
                this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
                this.SendInfoEventToInterface(DomainResourceManager.GetString("DOMAINMESSAGE_Loading_Cashier"));
                string fields = string.Format("{0},{1},{2},{3}",
                    CashierCashierIdColumnName,
                    CashierCashierNameColumnName,
                    CashierCashierDisabledColumnName,
                    CashierGrpCashierGrpNameColumnName);
                // This is the same join as the active load, but it keeps rows whose delete flag is
                // 1, so the display table lists deleted cashiers.
                string where = string.Format("{0}.{1} = {2}.{3} and {0}.{4} = {5}",
                    CashierTableName,
                    CashierCashierGrpIdColumnName,
                    CashierGrpTableName,
                    CashierGrpCashierGrpIdColumnName,
                    CashierDelflagColumnName, 1);
                string query = string.Format("SELECT {0} FROM {1},{2} WHERE {3}",
                    fields,
                    CashierTableName,
                    CashierGrpTableName,
                    where);
                this.cashierTable = this.dbManager.GetDir(query);
                this.cashierTable.TableName = CashierTableName;
                this.cashierTable.PrimaryKey = new DataColumn[] { this.cashierTable.Columns[CashierCashierIdColumnName] };
            }
            catch (Exception e)
            {
                Log.Write(e, this);
                throw;
            }
            finally
            {
                this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
            }
        }

        /// <summary>
        /// Looks up one group name by id to fill display rows. When no group matches, or the query
        /// fails (logged, not rethrown), the id itself comes back as text, e.g. 7 gives "7", so the
        /// caller always has something to show.
        /// </summary>
        private string GetCashierGrpName(int cashierGrpId)
        {
            try
            {
                string fields = string.Format("{0}", CashierGrpCashierGrpNameColumnName);
                string where = string.Format("{0} = {1}", CashierGrpCashierGrpIdColumnName, cashierGrpId);
                string query = string.Format("SELECT {0} FROM {1} WHERE {2}", fields, CashierGrpTableName, where);
                DataTable table = this.dbManager.GetDir(query);
                if (table.Rows.Count == 0)
                    return cashierGrpId.ToString();
                else
                    return (string)table.Rows[0][CashierGrpCashierGrpNameColumnName];
            }
            catch (Exception e)
            {
                Log.Write(e, this);
                return cashierGrpId.ToString();
            }
        }

        /// <summary>
        /// Replays the pending changes of the CASHIER table held by ModificationManager onto the
        /// display table and returns true when the display table changed. With nothing pending it
        /// returns false at once. Rows in any state other than Added or Modified fall through the
        /// switch untouched.
        /// </summary>
        bool ICashierFormShowCashierDomain.UpdateSource()
        {
            Log.Write("UpdateSource()", Log.MessageType.Traceinfo, this);
            try
            {
                bool sourceChanged = false;
                MainDataSet.CASHIERDataTable changes = (MainDataSet.CASHIERDataTable)ModificationManager.GetInstance().DataSet.CASHIER.GetChanges();
                if (changes == null || changes.Rows.Count == 0)
                {
                    return sourceChanged;
                }

                DataRow row;
                foreach (MainDataSet.CASHIERRow cashierRow in changes.Rows)
                {
                    DataRowState rowState = cashierRow.RowState;

                    switch (rowState)
                    {
                        // A newly added cashier is appended with its group name looked up,
                        // whatever delete flag filter the last load used.
                        case DataRowState.Added:
                            row = this.cashierTable.NewRow();
                            row[CashierCashierIdColumnName] = cashierRow.CASHIERID;
                            row[CashierCashierNameColumnName] = cashierRow.CASHIERNAME;
                            row[CashierCashierDisabledColumnName] = cashierRow.CASHIERDISABLED;
                            row[CashierGrpCashierGrpNameColumnName] = this.GetCashierGrpName(cashierRow.CASHIERGRPID);
                            this.cashierTable.Rows.Add(row);
                            sourceChanged = true;
                            break;
                        case DataRowState.Modified:
                            // Unboxing needs the exact stored type, so the original value is read
                            // as short and then widened to int.
                            int originalFlag = (short)cashierRow[CashierDelflagColumnName, DataRowVersion.Original];
                            int currentFlag = cashierRow.DELFLAG;
                            DataRow currentRow = this.cashierTable.Rows.Find(cashierRow.CASHIERID);
                            // A flag of 0 before and after means an active cashier was edited, so
                            // its visible fields are refreshed. If the cashier is not in the
                            // display table, the change is skipped.
                            if (originalFlag == 0 && currentFlag == 0)
                            {
                                if (currentRow != null)
                                {
                                    currentRow[CashierCashierNameColumnName] = cashierRow.CASHIERNAME;
                                    currentRow[CashierCashierDisabledColumnName] = cashierRow.CASHIERDISABLED;
                                    currentRow[CashierGrpCashierGrpNameColumnName] = this.GetCashierGrpName(cashierRow.CASHIERGRPID);
                                    sourceChanged = true;
                                }
                                break;
                            }

                            // Any other flag pair removes the row from the display table. For
                            // example, original 0 and current 1 drops a deleted cashier from the
                            // active list, and original 1 and current 0 drops a restored one from
                            // the deleted list.
                            if (currentRow != null)
                            {
                                currentRow.Delete();
                                sourceChanged = true;
                            }
                            break;
                    }
                }
                // AcceptChanges takes out the rows marked by Delete and resets row states, so the
                // display table holds no pending changes.
                if (sourceChanged)
                    this.cashierTable.AcceptChanges();

                return sourceChanged;
            }
            catch (Exception e)
            {
                Log.Write(e, this);
                throw;
            }
        }

        DataTable ICashierFormShowCashierDomain.Source
        {
            get { return this.cashierTable; }
        }

        string ICashierFormShowCashierDomain.CashierIdColumnName
        {
            get { return CashierCashierIdColumnName; }
        }

        string ICashierFormShowCashierDomain.CashierNameColumnName
        {
            get { return CashierCashierNameColumnName; }
        }

        string ICashierFormShowCashierDomain.CashierGrpNameColumnName
        {
            get { return CashierGrpCashierGrpNameColumnName; }
        }

        string ICashierFormShowCashierDomain.CashierDisabledColumnName
        {
            get { return CashierCashierDisabledColumnName; }
        }
        #endregion

        #region ICashierFormDeleteCashierDomain Members

        /// <summary>
        /// Soft-deletes a cashier in the main data set only; nothing is written to the database
        /// here. It returns quietly when the cashier does not exist or is already flagged deleted.
        /// </summary>
        void ICashierFormDeleteCashierDomain.Delete(int cashierId)
        {
            this.message = string.Format("Delete({0})", cashierId.ToString());
            Log.Write(this.message, Log.MessageType.Traceinfo, this);
            DataTable table = null;
            try
            {
                this.SendInfoEventToInterface(DomainResourceManager.GetString("DOMAINMESSAGE_Deleting_Cashier"));
                // Only rows with delete flag 0 are fetched, so a missing or already deleted
                // cashier yields an empty table and the early return.
                string filter = string.Format("{0} = {1} AND {2} = {3}", CashierCashierIdColumnName, cashierId.ToString(), CashierDelflagColumnName, 0);
                table = this.dbManager.GetDir(CashierTableName, filter, "", "", false);
                if (table.Rows.Count == 0)
                {
                    return;
                }

                this.mainDataSet.Merge(table);
                table.Clear();

                // The cashier's active SAREACASHIER links are brought into the main data set too,
                // so they can be flagged along with it.
                filter = string.Format("{0} = {1} AND {2} = {3}", SareaCashierCashierIdColumnName,
                    cashierId.ToString(), SareaCashierDelflagColumnName, 0);
                table = this.dbManager.GetDir(SareaCashierTableName, filter, "", "", false);
                this.mainDataSet.Merge(table);

                table.Clear();

                this.SendInfoEventToInterface(DomainResourceManager.GetString("DOMAINMESSAGE_Deleted_Cashier"));
                MainDataSet.CASHIERRow cashierRow = this.mainDataSet.CASHIER.FindByCASHIERID(cashierId);
                if (cashierRow != null) cashierRow.DELFLAG = 1;

                // Every SAREACASHIER row for this cashier in the main data set is flagged,
                // including links merged by earlier loads.
                foreach (MainDataSet.SAREACASHIERRow sareaCashierRow in this.mainDataSet.SAREACASHIER)
                    if (sareaCashierRow.CASHIERID == cashierId) sareaCashierRow.DELFLAG = 1;
            }
            catch (Exception e)
            {
                Log.Write(e, this);
                throw;
            }
            finally
            {
                // The temporary table is cleared here as well, so it is emptied after an early
                // return or a failure too.
                if (table != null)
                {
                    table.Clear();
                }
            }
        }

        #endregion

        /// <summary>
        /// Empties the display table and keeps its columns and key.
        /// </summary>
        public override void ClearSource()
        {
            this.cashierTable.Clear();
        }

        /// <summary>
        /// Clears the two main data set tables that Delete fills.
        /// </summary>
        public override void ClearUsedMainDataSetTables()
        {
            this.mainDataSet.CASHIER.Clear();
            this.mainDataSet.SAREACASHIER.Clear();
        }
    }
}
