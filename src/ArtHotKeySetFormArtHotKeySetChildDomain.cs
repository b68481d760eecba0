/*
 * Backs the art hot key set list form. It loads either the not-deleted or the deleted sets (id,
 * name, delflag) into its own DataTable, exposed as Source. It marks sets deleted or restored by
 * fetching the row, merging it into the shared mainDataSet and flipping DELFLAG there.
 * UpdateSource copies pending ARTHOTKEYSET changes from ModificationManager's DataSet into the
 * local table, so the list follows edits without a reload. One object serves all four form
 * interfaces: IShow, IDelete and IRestore return this. Failures inside the data methods are logged
 * and rethrown.
 */
using System;
using System.Data;

using QuaneRen.Globals;
using QuaneRen.MP2003.Globals.UserPermission;

namespace QuaneRen.MP2003.SAManager.Domain
{
    internal class ArtHotKeySetFormArtHotKeySetChildDomain : ChildBaseDamain,
        IArtHotKeySetFormDeleteArtHotKeySetDomain,
        IArtHotKeySetFormShowArtHotKeySetDomain,
        IArtHotKeySetFormArtHotKeySetDomain,
        IArtHotKeySetFormRestoreArtHotKeySetDomain
    {
        private DBManager dbManager;
        /// <summary>
        /// This is the list shown by the form. It starts as an empty table named after the set
        /// table, so Source is not null before the first load, and each Load method replaces it
        /// with a new table.
        /// </summary>
        private System.Data.DataTable artHotKeySetTable;

        /// <summary>
        /// Holds scratch text for debug log entries. It is shared by all methods and rebuilt on
        /// each call.
        /// </summary>
        private string message;
        private Permissions permissions;

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        public ArtHotKeySetFormArtHotKeySetChildDomain(
            DBManager dbManager,
            MainDataSet mainDataSet,
            ICurrentSAUserPermissionsDomain userPermissions
            )
            : base(mainDataSet)
        {
            this.dbManager = dbManager;
            // The permission checker is bound to the ArtHotKeySet object and the current user's
            // permissions, and is only handed out through IPermissions.
            permissions = new Permissions(
                userPermissions,
                PermissionObject.ArtHotKeySet);
            artHotKeySetTable = new System.Data.DataTable(ArtHotKeySetTableName);
        }

        #region IArtHotKeySetFormArtHotKeySetDomain Members

        /// <summary>
        /// Counts art hot keys of the given set whose delflag is 0, straight from the database. For
        /// set 5 the filter reads "&lt;set id column&gt; = 5 AND &lt;delflag column&gt; = 0" inside
        /// a SELECT COUNT(*) on the art hot key table.
        /// </summary>
        int IArtHotKeySetFormArtHotKeySetDomain.GetNumberNotDeletedArtHotKeyRecords(
            int artHotKeySetId)
        {
            message = String.Format("GetNumberNotDeletedArtHotKeyRecords({0})",
                artHotKeySetId.ToString());
            Log.Write(message, Log.MessageType.Debug, this);

            try
            {
                string whereClause = String.Format("{0} = {1} AND {2} = 0",
                    ArtHotKeyArtHotKeySetIdColumnName,
                    artHotKeySetId.ToString(),
                    ArtHotKeyDelflagColumnName);

                string commandText = String.Format("SELECT COUNT(*) FROM {0} WHERE {1}",
                    ArtHotKeyTableName,
                    whereClause);

                return Convert.ToInt32(dbManager.GetScalar(commandText));
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        IPermissions IArtHotKeySetFormArtHotKeySetDomain.IPermissions
        {
            get { return permissions; }
        }

        IArtHotKeySetFormShowArtHotKeySetDomain IArtHotKeySetFormArtHotKeySetDomain.IShow
        {
            get { return this; }
        }

        IArtHotKeySetFormDeleteArtHotKeySetDomain IArtHotKeySetFormArtHotKeySetDomain.IDelete
        {
            get { return this; }
        }

        IArtHotKeySetFormRestoreArtHotKeySetDomain IArtHotKeySetFormArtHotKeySetDomain.IRestore
        {
            get { return this; }
        }

        #endregion

        #region IArtHotKeySetFormDeleteArtHotKeySetDomain Members

        /// <summary>
        /// Marks a not-deleted set as deleted in mainDataSet only. The row is read from the
        /// database and merged in, then its DELFLAG is set to 1 there; nothing in this method
        /// writes to the database.
        /// </summary>
        void IArtHotKeySetFormDeleteArtHotKeySetDomain.Delete(int artHotKeySetId)
        {
            message = String.Format("Delete({0})", artHotKeySetId.ToString());
            Log.Write(message, Log.MessageType.Debug, this);

            // This local table hides the field of the same name. The Clear calls below act on the
            // fetched rows and never on the list exposed as Source.
            DataTable artHotKeySetTable = null;

            try
            {
                SendInfoEventToInterface(DomainResourceManager.GetString(2400));

                string condition = String.Format("{0} = {1} AND {2} = 0",
                    ArtHotKeySetArtHotKeySetIdColumnName,
                    artHotKeySetId.ToString(),
                    ArtHotKeySetDelflagColumnName);

                artHotKeySetTable = dbManager.GetDir(
                    ArtHotKeySetTableName,
                    condition,
                    "",
                    "",
                    false
                    );

                // No row means the set does not exist or is already deleted. The method then
                // returns quietly with no error, and finally still runs.
                if (artHotKeySetTable.Rows.Count == 0)
                {
                    return;
                }

                // Merge copies the fetched row into mainDataSet's ARTHOTKEYSET, updating a row
                // with the same key if one is present. That is what lets FindByARTHOTKEYSETID
                // below locate it.
                mainDataSet.Merge(artHotKeySetTable);
                artHotKeySetTable.Clear();

                SendInfoEventToInterface(DomainResourceManager.GetString(2401));

                MainDataSet.ARTHOTKEYSETRow artHotKeySetRow =
                    mainDataSet.ARTHOTKEYSET.FindByARTHOTKEYSETID(artHotKeySetId);

                if (artHotKeySetRow != null)
                {
                    artHotKeySetRow.DELFLAG = 1;
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
            finally
            {
                // Runs on every path, including the early return and exceptions. The table is null
                // only when GetDir did not assign it.
                if (artHotKeySetTable != null)
                {
                    artHotKeySetTable.Clear();
                }
            }
        }

        #endregion

        #region IArtHotKeySetFormShowArtHotKeySetDomain Members

        /// <summary>
        /// Replaces Source with a fresh table holding only sets whose delflag is 0. Only the id,
        /// name and delflag columns are selected.
        /// </summary>
        void IArtHotKeySetFormShowArtHotKeySetDomain.LoadNotDeletedData()
        {
            Log.Write("LoadNotDeletedData()", Log.MessageType.Debug, this);

            try
            {
                // The started event is paired with the finished event in finally, so the form
                // receives both even when the query fails.
                SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);

                SendInfoEventToInterface(DomainResourceManager.GetString(2402));

                string columns = String.Format("{0},{1},{2}",
                    ArtHotKeySetArtHotKeySetIdColumnName,
                    ArtHotKeySetArtHotKeySetNameColumnName,
                    ArtHotKeySetDelflagColumnName);

                string whereClause = String.Format("{0} = 0",
                    ArtHotKeySetDelflagColumnName);

                string commandText = String.Format("SELECT {0} FROM {1} WHERE {2}",
                    columns,
                    ArtHotKeySetTableName,
                    whereClause);

                artHotKeySetTable = dbManager.GetDir(commandText);
                // The result is given the set table name again, matching the empty table the
                // constructor created.
                artHotKeySetTable.TableName = ArtHotKeySetTableName;
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
            finally
            {
                SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
            }
        }

        /// <summary>
        /// Works like LoadNotDeletedData but keeps only sets with delflag 1, so the form can list
        /// them for restoring.
        /// </summary>
        void IArtHotKeySetFormShowArtHotKeySetDomain.LoadDeletedData()
        {
            Log.Write("LoadDeletedData()", Log.MessageType.Debug, this);

            try
            {
                SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);

                SendInfoEventToInterface(DomainResourceManager.GetString(2402));

                string columns = String.Format("{0},{1},{2}",
                    ArtHotKeySetArtHotKeySetIdColumnName,
                    ArtHotKeySetArtHotKeySetNameColumnName,
                    ArtHotKeySetDelflagColumnName);

                string whereClause = String.Format("{0} = 1",
                    ArtHotKeySetDelflagColumnName);

                string commandText = String.Format("SELECT {0} FROM {1} WHERE {2}",
                    columns,
                    ArtHotKeySetTableName,
                    whereClause);

                artHotKeySetTable = dbManager.GetDir(commandText);
                artHotKeySetTable.TableName = ArtHotKeySetTableName;
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
            finally
            {
                SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
            }
        }

        /// <summary>
        /// Syncs Source with pending ARTHOTKEYSET edits held by ModificationManager's DataSet, and
        /// returns true only if Source changed. Added rows are appended. A Modified row whose
        /// delflag was and still is 0 gets its new name. Any other Modified row (deleted, restored,
        /// or non-zero on either side) is removed from Source. Rows in other states are skipped.
        /// </summary>
        bool IArtHotKeySetFormShowArtHotKeySetDomain.UpdateSource()
        {
            Log.Write("UpdateSource()", Log.MessageType.Debug, this);

            try
            {
                bool update = false;

                MainDataSet.ARTHOTKEYSETDataTable artHotKeySetChanges =
                    (MainDataSet.ARTHOTKEYSETDataTable)ModificationManager.GetInstance().
                    DataSet.ARTHOTKEYSET.GetChanges();

                // GetChanges returns null when the table has no changes. Both null and an empty
                // result return false and leave Source untouched.
                if (artHotKeySetChanges == null || artHotKeySetChanges.Rows.Count == 0)
                {
                    return update;
                }

                foreach (MainDataSet.ARTHOTKEYSETRow artHotKeySet in
                    artHotKeySetChanges.Rows)
                {
                    System.Data.DataRowState state = artHotKeySet.RowState;
                    System.Data.DataRow row;

                    switch (state)
                    {
                        // Added rows are appended with whatever delflag they carry, whichever of
                        // the two lists is loaded.
                        case System.Data.DataRowState.Added :
                            // новая запись добавлена в DataSet - необходимо добавить в local
                            row = artHotKeySetTable.NewRow();
                            row[ArtHotKeySetArtHotKeySetIdColumnName] =
                                artHotKeySet.ARTHOTKEYSETID;
                            row[ArtHotKeySetArtHotKeySetNameColumnName] =
                                artHotKeySet.ARTHOTKEYSETNAME;
                            row[ArtHotKeySetDelflagColumnName] = artHotKeySet.DELFLAG;
                            artHotKeySetTable.Rows.Add(row);
                            update = true;
                            break;

                        case System.Data.DataRowState.Modified :
                            // The Original version holds DELFLAG before the pending edit. For
                            // example, a delete through IDelete gives original 0 and current 1, so
                            // the row falls to the else branch and leaves Source.
                            short originalDelflag = (short)artHotKeySet[
                                ArtHotKeySetDelflagColumnName,
                                System.Data.DataRowVersion.Original
                                ];
                            short currentDelflag = artHotKeySet.DELFLAG;
                            // Rows.Find looks the id up by Source's primary key. Null means this
                            // set is not in the loaded list, and then nothing is done for it.
                            System.Data.DataRow changedRow = artHotKeySetTable.Rows.Find(
                                artHotKeySet.ARTHOTKEYSETID);

                            if (originalDelflag == 0 && currentDelflag == 0)
                            {
                                if (changedRow != null)
                                {
                                    // клавиатура была изменена, необходимо обновить local
                                    changedRow[ArtHotKeySetArtHotKeySetNameColumnName] =
                                        artHotKeySet.ARTHOTKEYSETNAME;
                                    update = true;
                                }
                            }
                            else if (changedRow != null)
                            {
                                // Delete only marks the row; AcceptChanges below removes it from
                                // the table.
                                changedRow.Delete();
                                update = true;
                            }

                            break;
                    }
                }

                if (update)
                {
                    // Commits the edits, so appended rows become Unchanged and deleted rows
                    // disappear. This leaves Source without pending changes.
                    artHotKeySetTable.AcceptChanges();
                }

                return update;
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        System.Data.DataTable IArtHotKeySetFormShowArtHotKeySetDomain.Source
        {
            get { return artHotKeySetTable; }
        }

        string IArtHotKeySetFormShowArtHotKeySetDomain.ArtHotKeySetIdColumnName
        {
            get { return ArtHotKeySetArtHotKeySetIdColumnName; }
        }

        string IArtHotKeySetFormShowArtHotKeySetDomain.ArtHotKeySetNameColumnName
        {
            get { return ArtHotKeySetArtHotKeySetNameColumnName; }
        }

        #endregion

        #region IArtHotKeySetFormRestoreArtHotKeySetDomain Members

        /// <summary>
        /// Mirrors Delete for a deleted set. It reads the row only if its delflag is 1, merges it
        /// into mainDataSet and sets DELFLAG to 0 there. An unknown or not-deleted id returns
        /// quietly, and the local table again hides the field.
        /// </summary>
        void IArtHotKeySetFormRestoreArtHotKeySetDomain.Restore(int artHotKeySetId)
        {
            message = String.Format("Restore({0})", artHotKeySetId.ToString());
            Log.Write(message, Log.MessageType.Debug, this);

            DataTable artHotKeySetTable = null;

            try
            {
                SendInfoEventToInterface(DomainResourceManager.GetString(2400));

                string condition = String.Format("{0} = {1} AND {2} = 1",
                    ArtHotKeySetArtHotKeySetIdColumnName,
                    artHotKeySetId.ToString(),
                    ArtHotKeySetDelflagColumnName);

                artHotKeySetTable = dbManager.GetDir(
                    ArtHotKeySetTableName,
                    condition,
                    "",
                    "",
                    false
                    );

                if (artHotKeySetTable.Rows.Count == 0)
                {
                    return;
                }

                mainDataSet.Merge(artHotKeySetTable);
                artHotKeySetTable.Clear();

                SendInfoEventToInterface(DomainResourceManager.GetString(2403));

                MainDataSet.ARTHOTKEYSETRow artHotKeySetRow =
                    mainDataSet.ARTHOTKEYSET.FindByARTHOTKEYSETID(artHotKeySetId);

                if (artHotKeySetRow != null)
                {
                    artHotKeySetRow.DELFLAG = 0;
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
            finally
            {
                if (artHotKeySetTable != null)
                {
                    artHotKeySetTable.Clear();
                }
            }
        }

        #endregion

        public override void ClearSource()
        {
            // Empties the current list but keeps the table object and its columns, so Source stays
            // usable.
            artHotKeySetTable.Clear();
        }

        public override void ClearUsedMainDataSetTables()
        {
            // Clears the shared ARTHOTKEYSET table. Any DELFLAG change from Delete or Restore
            // still pending there is dropped.
            mainDataSet.ARTHOTKEYSET.Clear();
        }
    }
}
