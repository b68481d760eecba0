/*
 * Backs a form that lists DCard records. The parent exposes a list child and the separate update
 * domain, and forwards clear requests to the list child. LoadData fills the child's own display
 * table from the database. UpdateSource later folds pending DCARD edits from the
 * ModificationManager data set into that table. Delete marks a card by setting DELFLAG to 1 in the
 * shared MainDataSet. The show and delete views are the same child object, so they share
 * dCardTable and mainDataSet. LoadData has to run before UpdateSource, because until then
 * dCardTable has no columns for new rows to be written into.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    using System;

    using QuaneRen.Globals;
    using QuaneRen.MP2003.Globals;

    using Globals = QuaneRen.Globals;
    using UserPermission = QuaneRen.MP2003.Globals.UserPermission;

    /// <summary>
    /// Holds no data of its own: both interface properties return the constructor-supplied objects,
    /// and both clear overrides delegate to the single list child.
    /// </summary>
    internal class DCardFormParentDomain : ParentBaseDamain, IDCardFormDomain
    {
        #region Fields

        private DCardFormDCardChildDamain dCardChildDomain;
        private UpdateDCardFormParentDomain updateDCardFormParentDomain;

        #endregion

        #region Constructors

        public DCardFormParentDomain(
            DCardFormDCardChildDamain dCardChildDomain,
            UpdateDCardFormParentDomain updateDCardFormParentDomain)
        {
            this.dCardChildDomain = dCardChildDomain;
            this.updateDCardFormParentDomain = updateDCardFormParentDomain;
        }

        #endregion

        #region IDCardFormDomain Members

        IDCardFormDCardDomain IDCardFormDomain.IDCardDomain
        {
            get { return this.dCardChildDomain; }
        }

        IUpdateDCardFormDomain IDCardFormDomain.IUpdateDCardFormDomain
        {
            get { return this.updateDCardFormParentDomain; }
        }

        #endregion

        /// <summary>
        /// Empties only the child's display list; the rows in the shared MainDataSet are left in
        /// place.
        /// </summary>
        protected override void ClearDomainSources()
        {
            this.dCardChildDomain.ClearSource();
        }

        /// <summary>
        /// Clearing the MainDataSet DCARD table also discards any pending, unsaved DCARD edits held
        /// there.
        /// </summary>
        protected override void ClearDomainsUsedMainDataSetTables()
        {
            this.dCardChildDomain.ClearUsedMainDataSetTables();
        }
    }

    /// <summary>
    /// The same instance is handed out as the show view and the delete view, so the list loaded by
    /// LoadData is the one UpdateSource patches and Source returns.
    /// </summary>
    internal class DCardFormDCardChildDamain : ChildBaseDamain, IDCardFormDCardDomain, IDCardFormShowDCardDomain,
        IDCardFormDeletDCardDomain
    {
        #region Fields

        private string message;
        private Permissions permissions;
        private DBManager dbManager;
        /// <summary>
        /// Display copy of the card list, separate from the editable rows in mainDataSet. It starts
        /// without columns and is replaced by the query result in LoadData.
        /// </summary>
        private System.Data.DataTable dCardTable;

        #endregion

        #region Constructors

        public DCardFormDCardChildDamain(DBManager dbManager, MainDataSet mainDataSet,
            ICurrentSAUserPermissionsDomain userPermissions)
            : base(mainDataSet)
        {
            this.dbManager = dbManager;
            this.permissions = new Permissions(userPermissions, UserPermission.PermissionObject.DCard);
            this.dCardTable = new System.Data.DataTable(DCardTableName);
        }

        #endregion

        #region IDCardFormDCardDomain Members

        /// <summary>
        /// The filter text is placed verbatim after WHERE, so it must be a complete SQL condition.
        /// A null filter throws NullReferenceException while the log text is built.
        /// </summary>
        int IDCardFormDCardDomain.GetNumberOfDCardRecords(string filter)
        {
            message = String.Format("GetNumberOfDCardRecords({0})", filter.ToString());
            Globals.Log.Write(message, Log.MessageType.Debug, this);

            try
            {
                string sql = String.Format(
                    "SELECT COUNT(*) FROM {0} WHERE {1}", DCardTableName, filter);
                return Convert.ToInt32(dbManager.GetScalar(sql));
            }
            catch (Exception ex)
            {
                Globals.Log.Write(ex, this);
                throw;
            }
        }

        #endregion

        #region IDCardFormDCardDomain Members

        IPermissions IDCardFormDCardDomain.IPermissions
        {
            get { return permissions; }
        }

        IDCardFormShowDCardDomain IDCardFormDCardDomain.IShow
        {
            get { return this; }
        }

        IDCardFormDeletDCardDomain IDCardFormDCardDomain.IDelete
        {
            get { return this; }
        }

        #endregion

        #region IDCardFormShowDCardDomain Members

        /// <summary>
        /// Replaces dCardTable with the id, code, name and delflag columns of matching cards
        /// ordered by code, and returns how many rows arrived; count is passed on to GetDir.
        /// </summary>
        int IDCardFormShowDCardDomain.LoadData(int count, string filter)
        {
            message = String.Format("LoadData({0},{1})", count.ToString(), filter.ToString());
            Globals.Log.Write(message, Log.MessageType.Debug, this);

            try
            {
                // Started is paired with the Finished event in finally, so the interface gets the
                // end signal even when the query throws.
                SendDBEventToInterface(EventEnum.UpdatingWasStarted);
                SendInfoEventToInterface(DomainResourceManager.GetString(600));

                string withOutCount = String.Format("{0},{1},{2},{3}",
                    DCardDCardIdColumnName,
                    DCardDCardCodeColumnName,
                    DCardDCardNameColumnName,
                    DCardDelflagColumnName);

                string sql;
                // A blank or whitespace-only filter takes the form without WHERE; for example, a
                // filter of two spaces gives SELECT <columns> FROM <table> ORDER BY <code column>.
                if (filter.Trim().Length == 0)
                    sql = String.Format("SELECT {1} FROM {2} ORDER BY {3}",
                        count.ToString(),
                        withOutCount,
                        DCardTableName,
                        DCardDCardCodeColumnName);
                else
                    sql = String.Format("SELECT {1} FROM {2} WHERE {3} ORDER BY {4}",
                        count.ToString(),
                        withOutCount,
                        DCardTableName,
                        filter,
                        DCardDCardCodeColumnName);

                dCardTable = dbManager.GetDir(sql, count);
                // Forces the expected name onto whatever table GetDir returned, so Source is
                // always named DCardTableName.
                dCardTable.TableName = DCardTableName;

                return dCardTable.Rows.Count;
            }
            catch (Exception ex)
            {
                Globals.Log.Write(ex, this);
                throw;
            }
            finally
            {
                SendDBEventToInterface(EventEnum.UpdatingWasFinished);
            }
        }

        #endregion

        /// <summary>
        /// Brings the displayed list in line with edits pending in the ModificationManager data set
        /// without querying the database, and returns true when it touched the list.
        /// </summary>
        bool IDCardFormShowDCardDomain.UpdateSource()
        {
            Globals.Log.Write("UpdateSource()", Log.MessageType.Debug, this);
            try
            {
                bool wasSourceChanged = false;

                /*   
                1. Получаем изменения из DataSet
                2. добавляем изменения в datatable
                */

                MainDataSet.DCARDDataTable changes =
                    (MainDataSet.DCARDDataTable)ModificationManager.GetInstance().DataSet.DCARD.GetChanges();

                // GetChanges returns null when DCARD has no added, modified or deleted rows, so
                // both checks lead to an early false.
                if (changes == null || changes.Rows.Count == 0)
                    return wasSourceChanged;

                foreach (MainDataSet.DCARDRow row in changes.Rows)
                {
                    // Rows in Deleted state match no case and are skipped; removals reach the list
                    // only through DELFLAG.
                    switch (row.RowState)
                    {
                        case System.Data.DataRowState.Added:
                            {
                                System.Data.DataRow newRow = dCardTable.NewRow();
                                newRow[DCardDCardIdColumnName] = row.DCARDID;
                                newRow[DCardDCardCodeColumnName] = row.DCARDCODE;
                                newRow[DCardDCardNameColumnName] = row.DCARDNAME;
                                newRow[DCardDelflagColumnName] = row.DELFLAG;
                                dCardTable.Rows.Add(newRow);
                                wasSourceChanged = true;
                            }
                            break;

                        case System.Data.DataRowState.Modified:
                            {
                                // Compares DELFLAG before and after the edit; the cast needs the
                                // original value to be stored as a short.
                                short oldValue = (short)row[DCardDelflagColumnName, System.Data.DataRowVersion.Original];
                                short newValue = row.DELFLAG;

                                System.Data.DataRow myRow = dCardTable.Rows.Find(row.DCARDID);
                                // Only a row that stayed live (0 before and 0 after) keeps its
                                // place, with code and name refreshed. Any other DELFLAG pair
                                // drops it from the list. For example, 0 before and 1 after
                                // deletes the displayed row.
                                if (oldValue == 0 && newValue == 0)
                                {
                                    if (myRow != null)
                                    {
                                        myRow[DCardDCardCodeColumnName] = row.DCARDCODE;
                                        myRow[DCardDCardNameColumnName] = row.DCARDNAME;
                                    }
                                }
                                else
                                {
                                    if (myRow != null)
                                        myRow.Delete();
                                }
                                wasSourceChanged = true;
                            }
                            break;
                    }
                }

                if (wasSourceChanged == true)
                {
                    // AcceptChanges removes the rows marked by Delete and sets the rest to
                    // Unchanged, so the next call starts from a clean state.
                    dCardTable.AcceptChanges();
                }

                return wasSourceChanged;
            }
            catch (Exception ex)
            {
                Globals.Log.Write(ex, this);
                throw;
            }
        }

        #region IDCardFormShowDCardDomain Members

        System.Data.DataTable IDCardFormShowDCardDomain.Source
        {
            get { return dCardTable; }
        }

        string IDCardFormShowDCardDomain.DCardIdColumnName
        {
            get { return DCardDCardIdColumnName; }
        }

        string IDCardFormShowDCardDomain.DCardCodeColumnName
        {
            get { return DCardDCardCodeColumnName; }
        }

        string IDCardFormShowDCardDomain.DCardNameColumnName
        {
            get { return DCardDCardNameColumnName; }
        }

        string IDCardFormShowDCardDomain.DCardDelflagColumnName
        {
            get { return DCardDelflagColumnName; }
        }

        string IDCardFormShowDCardDomain.DCardClntIdColumnName
        {
            get { return DCardClntIdColumnName; }
        }

        #endregion

        #region IDCardFormDeletDCardDomain Members

        /// <summary>
        /// Loads the card's current row from the database into mainDataSet so FindByDCARDID can see
        /// it, then sets DELFLAG to 1 there as a pending change; nothing is written to the database
        /// here.
        /// </summary>
        void IDCardFormDeletDCardDomain.Delete(string dCardId)
        {
            message = string.Format("Delete({0})", dCardId.ToString());
            Globals.Log.Write(message, Log.MessageType.Debug, this);


            // Doubles apostrophes so the id fits inside a quoted SQL literal; for example, A'1
            // becomes A''1.
            dCardId = dCardId.Replace("'", "''");

            try
            {
                string fillWhere = string.Format("{0} = '{1}'", DCardDCardIdColumnName, dCardId);
                System.Data.DataTable tmp = dbManager.GetDir(
                    DCardTableName, fillWhere, "", "", false);

                this.mainDataSet.Merge(tmp);
                tmp.Clear();

                MainDataSet.DCARDRow updatedRow =
                    this.mainDataSet.DCARD.FindByDCARDID(dCardId);
                // An id still missing after the merge makes the call do nothing.
                if (updatedRow != null)
                    updatedRow.DELFLAG = 1;
            }
            catch (Exception ex)
            {
                Globals.Log.Write(ex, this);
                throw;
            }
        }

        #endregion

        #region ChildBaseDamain Members

        public override void ClearSource()
        {
            this.dCardTable.Clear();
        }

        public override void ClearUsedMainDataSetTables()
        {
            this.mainDataSet.DCARD.Clear();
        }

        #endregion
    }
}
