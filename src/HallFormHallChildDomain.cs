/*
 * Keeps a standalone table of hall ids and names for one sarea, chosen by delete flag, and keeps
 * it in step with pending edits. LoadNotDeletedData or LoadDeletedData fill the table from the
 * database. UpdateSource then reads the uncommitted HALL changes held by ModificationManager and
 * patches the table without another query. Delete works on the shared mainDataSet instead: it
 * merges the hall and its places into it and flags them as deleted. One object is handed out as
 * the show, update and permissions views of the hall domain.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    using System;
    using QuaneRen.Globals;
    using QuaneRen.MP2003.Globals.UserPermission;
    using System.Data;

    /// <summary>
    /// One instance serves as all three hall interfaces; the explicit properties below return this,
    /// so callers reach the show and update parts through IHallFormHallDomain.
    /// </summary>
    internal class HallFormHallChildDomain : ChildBaseDamain, IHallFormHallDomain, IHallFormShowHallDomain, IHallFormUpdateHallDomain
    {
        private DBManager dbManager;
        /// <summary>
        /// Source table handed to callers. It is replaced on every load and patched in place by
        /// UpdateSource, so a reference taken before a reload points to the old table.
        /// </summary>
        private DataTable hallTable;
        private Permissions permissions;

        public HallFormHallChildDomain(DBManager dbManager, MainDataSet mainDataSet, ICurrentSAUserPermissionsDomain userPermissions)
            : base(mainDataSet)
        {
            this.dbManager = dbManager;
            // Permissions are bound to the Hall object once here, and IPermissions always returns
            // this same instance.
            this.permissions = new Permissions(userPermissions, PermissionObject.Hall);
            // Starts as an empty table with the HALL table name and no columns, so Source is not
            // null before the first load.
            this.hallTable = new DataTable(mainDataSet.HALL.TableName);
        }

        #region IHallFormHallDomain members

        IPermissions IHallFormHallDomain.IPermissions
        {
            get
            {
                return this.permissions;
            }
        }

        IHallFormShowHallDomain IHallFormHallDomain.IShowDomain
        {
            get
            {
                return this;
            }
        }

        IHallFormUpdateHallDomain IHallFormHallDomain.IUpdateDomain
        {
            get
            {
                return this;
            }
        }
        #endregion

        #region IHallFormShowHallDomain members

        /// <summary>
        /// Loads the halls of the given sarea whose delete flag is 0. A null sareaId gives an empty
        /// table without a query.
        /// </summary>
        void IHallFormShowHallDomain.LoadNotDeletedData(int? sareaId)
        {
            string methodParameterInfo = string.Format("LoadNotDeletedData({0})",
                (!sareaId.HasValue ? "null" : sareaId.ToString()));
            Log.Write("LoadNotDeletedData()", Log.MessageType.FunctionStart, this);
            try
            {
                // The started event is paired with the finished event in the finally block, so the
                // finished event is sent even when the query throws.
                SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
                SendInfoEventToInterface(DomainResourceManager.GetString(DomainResourceId.LoadingHallData));

                // With no sarea, the table is replaced by an empty one with no columns.
                // UpdateSource returns early in that case, so the table stays empty.
                if (!sareaId.HasValue)
                    this.hallTable = new DataTable(this.mainDataSet.HALL.TableName);
                else
                {
                    string columns = string.Format("{0},{1}",
                        this.HallHallIdColumnName, this.HallHallNameColumnName);
                    // For sareaId 7, this filters on the sarea column equal to 7 and the delete
                    // flag column equal to 0, so only live halls of that sarea are selected.
                    string clause = string.Format("{0} = {1} AND {2} = 0",
                        this.HallSareaIdColumnName, sareaId, this.HallDelflagColumnName);
                    string select = string.Format("SELECT {0} FROM {1} WHERE {2}",
                        columns, this.HallTableName, clause);
                    this.hallTable = this.dbManager.GetDir(select);
                    // The hall table name is set after the query, matching the name of the empty
                    // table built for a null sarea.
                    this.hallTable.TableName = this.HallTableName;
                }
            }
            catch (Exception exc)
            {
                // The error is logged and rethrown unchanged; the finally block still sends the
                // finished event.
                Log.Write(exc, this);
                throw;
            }
            finally
            {
                SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
            }
        }

        /// <summary>
        /// Works like LoadNotDeletedData but selects halls whose delete flag is 1. A null sareaId
        /// again gives an empty table.
        /// </summary>
        void IHallFormShowHallDomain.LoadDeletedData(int? sareaId)
        {
            Log.Write("LoadDeletedData()", Log.MessageType.FunctionStart, this);
            try
            {
                SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
                SendInfoEventToInterface(DomainResourceManager.GetString(DomainResourceId.LoadingHallData));

                if (!sareaId.HasValue)
                    this.hallTable = new DataTable(this.mainDataSet.HALL.TableName);
                else
                {
                    string columns = string.Format("{0},{1}",
                        this.HallHallIdColumnName, this.HallHallNameColumnName);
                    string clause = string.Format("{0} = {1} AND {2} = 1",
                        this.HallSareaIdColumnName, sareaId, this.HallDelflagColumnName);
                    string select = string.Format("SELECT {0} FROM {1} WHERE {2}",
                        columns, this.HallTableName, clause);
                    this.hallTable = this.dbManager.GetDir(select);
                    this.hallTable.TableName = this.HallTableName;
                }
            }
            catch (Exception exc)
            {
                Log.Write(exc, this);
                throw;
            }
            finally
            {
                SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
            }
        }

        ///<summary>
        ///Возвращает true, если были изменения, которые отразились на
        ///данных, хранящихся в "Источнике данных"
        ///</summary>
        bool IHallFormShowHallDomain.UpdateSource(int? sareaId)
        {
            // Patches the source table from pending HALL changes instead of reloading it. Only
            // Added and Modified rows are handled; rows in any other state are skipped.
            Log.Write("UpdateSource()", Log.MessageType.FunctionStart, this);
            try
            {
                bool sourceHasBeenModified = false;

                // GetChanges returns only rows with pending changes, or null when there are none,
                // hence the null check below.
                MainDataSet.HALLDataTable modifiedData =
                    (MainDataSet.HALLDataTable)ModificationManager.GetInstance().DataSet.HALL.GetChanges();

                // Nothing is patched when no sarea is selected, since the table then has no
                // columns to fill.
                if (modifiedData == null || modifiedData.Rows.Count == 0 || !sareaId.HasValue)
                    return sourceHasBeenModified;

                foreach (MainDataSet.HALLRow row in modifiedData.Rows)
                {
                    switch (row.RowState)
                    {
                        // Example: with sareaId 5, an added row with SAREAID 5 is copied into the
                        // table as id and name, while an added row with SAREAID 6 is ignored.
                        case DataRowState.Added:
                            if (row.SAREAID == sareaId.Value)
                            {
                                DataRow newRow = this.hallTable.NewRow();
                                newRow[this.HallHallIdColumnName] = row.HALLID;
                                newRow[this.HallHallNameColumnName] = row.HALLNAME;
                                this.hallTable.Rows.Add(newRow);
                                sourceHasBeenModified = true;
                            }
                            break;
                        case DataRowState.Modified:
                            // The original delete flag comes from the Original version that a
                            // Modified row keeps. It tells a plain edit apart from a change of the
                            // flag.
                            short delflagOldValue = (short)row[this.HallDelflagColumnName, DataRowVersion.Original];
                            short delflagNewValue = row.DELFLAG;
                            // Rows.Find searches by primary key, so the source table needs a key
                            // on the hall id column. Halls not currently in the table are skipped.
                            DataRow oldRow = this.hallTable.Rows.Find(row.HALLID);
                            if (oldRow != null)
                            {
                                // обновляем данные в "Источнике данных"
                                if (delflagOldValue == 0 && delflagNewValue == 0)
                                {
                                    // A flag of 0 both before and after is an ordinary edit, and
                                    // only in that case is the shown name refreshed.
                                    if (row.SAREAID != sareaId.Value)
                                    {
                                        // удаляем запись, так как она относится
                                        // к другой зоне
                                        oldRow.Delete();
                                    }
                                    else
                                        oldRow[this.HallHallNameColumnName] = row.HALLNAME;
                                }
                                else
                                {
                                    // Any other flag combination, for example 0 to 1, removes the
                                    // row from this list.
                                    oldRow.Delete();
                                }
                                sourceHasBeenModified = true;
                            }
                            break;
                    }
                }

                // AcceptChanges physically removes the rows marked by Delete and marks added rows
                // unchanged, so the source holds no pending state of its own.
                if (sourceHasBeenModified)
                    this.hallTable.AcceptChanges();

                return sourceHasBeenModified;
            }
            catch (Exception exc)
            {
                Log.Write(exc, this);
                throw;
            }
        }

        DataTable IHallFormShowHallDomain.Source
        {
            get
            {
                return this.hallTable;
            }
        }

        string IHallFormShowHallDomain.HallIdColumnName
        {
            get
            {
                return this.HallHallIdColumnName;
            }
        }

        string IHallFormShowHallDomain.HallNameColumnName
        {
            get
            {
                return this.HallHallNameColumnName;
            }
        }
        #endregion

        #region IHallFormUpdateHallDomain members

        /// <summary>
        /// Marks a hall and its places as deleted in mainDataSet only; no rows are written here. A
        /// hall already flagged as deleted is not loaded, so the call then changes nothing.
        /// </summary>
        void IHallFormUpdateHallDomain.Delete(int hallId)
        {
            string methodParameters = string.Format("Delete({0})", hallId.ToString());
            Log.Write(methodParameters, Log.MessageType.FunctionStart, this);
            try
            {
                // Загружаем данные по залу
                SendInfoEventToInterface(DomainResourceManager.GetString(DomainResourceId.LoadRecordIntoDataSet));
                DataTable table = this.LoadHallTableRecord(hallId);
                if (table.Rows.Count != 0)
                {
                    // Merge matches rows by primary key, which lets FindByHALLID find the loaded
                    // hall next.
                    this.mainDataSet.Merge(table);
                    table = null;
                    // Изменяем данные
                    SendInfoEventToInterface(DomainResourceManager.GetString(DomainResourceId.ChangingDataInDataSet));
                    MainDataSet.HALLRow row = this.mainDataSet.HALL.FindByHALLID(hallId);
                    if (row != null)
                        row.DELFLAG = 1;

                    // Загружаем данные по столам
                    table = this.LoadPlaceTableRecords(hallId);
                    // Places are loaded only when the hall itself was live, and only places with
                    // delete flag 0 are loaded.
                    if (table.Rows.Count != 0)
                    {
                        // Изменяем данные
                        this.mainDataSet.Merge(table);
                        table = null;
                        // Every PLACE row of this hall in mainDataSet is flagged, including rows
                        // merged by earlier calls, not just the ones loaded now.
                        foreach (MainDataSet.PLACERow placeRow in this.mainDataSet.PLACE)
                            if (placeRow.HALLID == hallId) placeRow.DELFLAG = 1;
                    }
                }
            }
            catch (Exception exc)
            {
                Log.Write(exc, this);
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Removes the rows but keeps the columns, so later patches by UpdateSource still fit.
        /// </summary>
        public override void ClearSource()
        {
            this.hallTable.Rows.Clear();
        }

        /// <summary>
        /// Both tables are cleared because Delete merges hall rows and place rows into them.
        /// </summary>
        public override void ClearUsedMainDataSetTables()
        {
            this.mainDataSet.HALL.Clear();
            this.mainDataSet.PLACE.Clear();
        }

        #region Инструментарий

        /// <summary>
        /// Returns the hall row only if its delete flag is 0; an empty result makes Delete stop.
        /// </summary>
        private DataTable LoadHallTableRecord(int hallId)
        {
            string whereClause = string.Format("{0} = {1} AND {2} = 0",
                this.HallHallIdColumnName, hallId.ToString(), this.HallDelflagColumnName);
            return this.dbManager.GetDir(this.HallTableName, whereClause, "", "", false);
        }

        /// <summary>
        /// Returns the hall's place rows whose delete flag is 0.
        /// </summary>
        private DataTable LoadPlaceTableRecords(int hallId)
        {
            string whereClause = string.Format("{0} = {1} AND {2} = 0",
                this.PlaceHallIdColumnName, hallId.ToString(), this.PlaceDelflagColumnName);
            return this.dbManager.GetDir(this.PlaceTableName, whereClause, "", "", false);
        }
        #endregion
    }
}
