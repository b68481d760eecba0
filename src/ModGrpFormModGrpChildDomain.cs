/*
 * Serves the modgrp list for the modgrp form, marks a modgrp and its links as deleted, and answers
 * the current user's permission questions for modgrps. LoadData reads every modgrp row, deleted
 * ones included, and UpdateSource replays pending MODGRP changes from the ModificationManager
 * dataset onto that table. Delete reads the modgrp and its links from the database, merges them
 * into mainDataSet and sets their DELFLAG to 1 without writing anything, and
 * ClearUsedMainDataSetTables empties both of those tables. Each permission property tests one bit
 * of the user's permission mask for the modgrp object.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using UserPermission = QuaneRen.MP2003.Globals.UserPermission;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents child domain of the modgrp group form for providing
    /// modgrp group data
    /// </summary>
	internal class ModGrpFormModGrpChildDomain
	    :
            ChildBaseDamain,
            IModGrpFormModGrpDomain,
            IModGrpFormShowModGrpDomain,
            IModGrpFormUpdateModGrpDomain,
            IPermissions
	{
        /// <summary>
        /// Supplies the permission mask, which is asked for again on each permission property read.
        /// </summary>
        private ICurrentSAUserPermissionsDomain userPermissions;
	    private DBManager dbManager;
        private DataTable showModGrpTable;

        /// <summary>
        /// Object constructor
        /// </summary>
        /// <param name="dbManager">The reference is to DBManager object</param>
        /// <param name="mainDataSet">The reference is to MainDataSet object</param>
        /// <param name="userPermissions">
        /// The reference is to ICurrentSAUserPermissionsDomain object
        /// </param>
        public ModGrpFormModGrpChildDomain(
            DBManager dbManager,
            MainDataSet mainDataSet,
            ICurrentSAUserPermissionsDomain userPermissions
            ) : base(mainDataSet)
        {
            this.dbManager = dbManager;
            this.userPermissions = userPermissions;
            this.showModGrpTable = null;
        }

        #region IModGrpFormModGrpDomain Members

        IModGrpFormShowModGrpDomain IModGrpFormModGrpDomain.IShowDomain
        {
            get
            {
                return this;
            }
        }

        IPermissions IModGrpFormModGrpDomain.IPermissions
        {
            get
            {
                return this;
            }
        }

        IModGrpFormUpdateModGrpDomain IModGrpFormModGrpDomain.IUpdateDomain
        {
            get
            {
                return this;
            }
        }
        #endregion

        #region IModGrpFormShowModGrpDomain Members

        void IModGrpFormShowModGrpDomain.LoadData()
        {
            Log.Write("LoadData()", Log.MessageType.MethodWasCalled, this);

            try
            {
                this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
                this.SendInfoEventToInterface(DomainResourceManager.GetString(8500));

                string columns = string.Format(
                    "{0},{1},{2}",
                    ModGrpModGrpIdColumnName,
                    ModGrpModGrpNameColumnName,
                    ModGrpDelflagColumnName
                    );

                // There is no WHERE clause, so deleted modgrps load too, and their DELFLAG is
                // exposed through ModGrpDelflagColumnName.
                string sql = string.Format(
                    "SELECT {0} FROM {1}",
                    columns,
                    ModGrpTableName
                    );

                this.showModGrpTable = null;

                this.showModGrpTable = this.dbManager.GetDir(sql);
                this.showModGrpTable.TableName = ModGrpTableName;
            }
            catch(Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
            finally
            {
                this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
            }
        }

        Boolean IModGrpFormShowModGrpDomain.UpdateSource()
        {
            Log.Write("UpdateSource()", Log.MessageType.MethodWasCalled, this);

            try
            {
                bool updated = false;

                MainDataSet.MODGRPDataTable table =
                    (MainDataSet.MODGRPDataTable)ModificationManager.GetInstance().DataSet.MODGRP.GetChanges();

                // Returns false when GetChanges gave null or an empty table.
                if( table == null || table.Rows.Count == 0)
                {
                    return updated;
                }

                foreach( MainDataSet.MODGRPRow row in table)
                {
                    DataRowState state = row.RowState;

                    switch( state)
                    {
                        case DataRowState.Added :
                        {
                            // Added modgrps are copied with their name and delete flag.
                            DataRow newRow = this.showModGrpTable.NewRow();;
                            newRow[ModGrpModGrpIdColumnName] = row.MODGRPID;
                            newRow[ModGrpModGrpNameColumnName] = row.MODGRPNAME;
                            newRow[ModGrpDelflagColumnName] = row.DELFLAG;

                            this.showModGrpTable.Rows.Add( newRow);   

                            updated = true;
                        }
                            break;
                        case DataRowState.Modified :
                        {
                            // Only modgrps already in the table are updated; a modified modgrp
                            // that is not present is ignored.
                            DataRow currentRow = this.showModGrpTable.Rows.Find( new object[] {row.MODGRPID});

                            if ( currentRow != null)
                            {
                                currentRow.BeginEdit();

                                currentRow[ModGrpModGrpNameColumnName] = row.MODGRPNAME;
                                currentRow[ModGrpDelflagColumnName] = row.DELFLAG;

                                currentRow.EndEdit();

                                updated = true;
                            }

                        }
                            break;
                    }
                }


                if( updated)
                {
                    // Commits the edits so the table keeps no pending state.
                    this.showModGrpTable.AcceptChanges();
                }

                return updated;
            }
            catch(Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        DataTable IModGrpFormShowModGrpDomain.Source
        {
            get
            {
                return this.showModGrpTable;
            }
        }

        string IModGrpFormShowModGrpDomain.ModGrpModGrpIdColumnName
        {
            get
            {
                return ModGrpModGrpIdColumnName;
            }
        }

        string IModGrpFormShowModGrpDomain.ModGrpModGrpNameColumnName
        {
            get
            {
                return ModGrpModGrpNameColumnName;
            }
        }

        string IModGrpFormShowModGrpDomain.ModGrpDelflagColumnName
        {
            get
            {
                return ModGrpDelflagColumnName;
            }
        }
        #endregion

        #region IModGrpFormUpdateModGrpDomain Members

        /// <summary>
        /// Changes are staged only; they reach the database when the caller saves mainDataSet.
        /// </summary>
        void IModGrpFormUpdateModGrpDomain.Delete(Int32 modGrpId)
        {
            string methodName = string.Format("Delete({0})", modGrpId.ToString());
            Log.Write(methodName, Log.MessageType.MethodWasCalled, this);

            try
            {
                // The modgrp row is read fresh from the database and merged into mainDataSet by
                // table name, and the local copy is then emptied.
                DataTable modGrp = LoadModGrpRecord( modGrpId);

                mainDataSet.Merge( modGrp);
                modGrp.Clear();
    
                this.SendInfoEventToInterface(DomainResourceManager.GetString(8502));

                // Returns null when the database had no row for the id, and in that case nothing
                // is changed.
                MainDataSet.MODGRPRow modGrpRow = mainDataSet.MODGRP.FindByMODGRPID( modGrpId);

                if( modGrpRow != null)
                {
                    modGrpRow.BeginEdit();
                    modGrpRow.DELFLAG = 1;
                    modGrpRow.EndEdit();


                    // load artmodgrps and set delflag=1

                    DataTable artModGrp = LoadArtModGrpRecords( modGrpId);

                    mainDataSet.Merge( artModGrp);
                    artModGrp = null;

                    // Every ARTMODGRP row in the shared table is scanned, and those of other
                    // modgrps are skipped.
                    foreach( MainDataSet.ARTMODGRPRow artModGrpRow in mainDataSet.ARTMODGRP)
                    {
                        if( artModGrpRow.MODGRPID != modGrpId) continue;
                        artModGrpRow.BeginEdit();
                        artModGrpRow.DELFLAG = 1;
                        artModGrpRow.EndEdit();
                    }

                }
            }
            catch(Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        #endregion

        #region IPermissions Members

        bool IPermissions.MayCreate 
        {
            get
            {
                // Each permission property asks HasPermission for one permission bit.
                return HasPermission( UserPermission.Permission.Create);
            }
        }

        bool IPermissions.MayModify 
        {
            get
            {
                return HasPermission( UserPermission.Permission.Modify);
            }
        }

        bool IPermissions.MayDelete 
        {
            get
            {
                return HasPermission( UserPermission.Permission.Delete);
            }
        }

        bool IPermissions.MayBrowseDeleted 
        {
            get
            {
                return HasPermission( UserPermission.Permission.BrowseDeleted);
            }
        }

        bool IPermissions.MayRestore 
        {
            get
            {
                return HasPermission( UserPermission.Permission.Restore);
            }
        }

        #endregion

        /// <summary>
        /// Clears source table
        /// </summary>
        public override void ClearSource()
        {
            this.showModGrpTable = null;
        }

        /// <summary>
        /// Clears use table of MainDataSet dataset
        /// </summary>
        public override void ClearUsedMainDataSetTables()
        {
            // Clears both tables that Delete merges rows into.
            this.mainDataSet.MODGRP.Clear();
            this.mainDataSet.ARTMODGRP.Clear();
        }

        /// <summary>
        /// Obtain modgrp data identified by modGrpId
        /// </summary>
        /// <param name="modGrpId">
        /// The identifier of modgrp group data
        /// </param>
        /// <returns>
        /// The DataTable object containig modgrp data
        /// </returns>
        private DataTable LoadModGrpRecord(Int32 modGrpId)
        {
            string methodName = string.Format("LoadModGrpRecordIntoDataSet({0})", modGrpId.ToString());
            Log.Write(methodName, Log.MessageType.MethodWasCalled, this);

            // Sends an info message to the interface before reading the modgrp row.
            this.SendInfoEventToInterface(DomainResourceManager.GetString(8501));

            string filter = string.Format("{0} = {1}", ModGrpModGrpIdColumnName, modGrpId.ToString());

            return this.dbManager.GetDir( ModGrpTableName, filter, "", "", false);
        }

        /// <summary>
        /// Obtain artmodgrp data identified by modGrpId
        /// </summary>
        /// <param name="modGrpId">
        /// The identifier of modgrp group data which the artmodgrp data
        /// belongs to
        /// </param>
        /// <returns>
        /// The DataTable object containig artmodgrp data
        /// </returns>
        private DataTable LoadArtModGrpRecords(Int32 modGrpId)
        {
            string methodName = string.Format("LoadArtModGrpRecordsIntoDataSet({0})", modGrpId.ToString());
            Log.Write(methodName, Log.MessageType.MethodWasCalled, this);

            // Loads only the links of this modgrp whose delete flag is 0.
            string filter = string.Format(
                "{0} = {1} AND {2} = 0",
                ArtModGrpModGrpIdColumnName,
                modGrpId.ToString(),
                ArtModGrpDelflagColumnName
                );


            return this.dbManager.GetDir( ArtModGrpTableName, filter, "", "", false);
        }

        /// <summary>
        /// Determines whether the current user has a permission identifed by
        /// permission
        /// </summary>
        /// <param name="permission">Identifies permission</param>
        /// <returns>True if the user has the permission; otherwise, False</returns>
        private bool HasPermission( UserPermission.Permission permission)
        {
            // The mask is read again on each call, so a change in the user's permissions is seen
            // at once.
            UserPermission.Permission perms = this.userPermissions.GetPermissions( UserPermission.PermissionObject.ModGrpGroup);
            // Bit test: with a mask of Create and Modify, asking for Delete gives 0 after the AND,
            // which differs from Delete, so the result is false.
            return ( perms & permission) == permission;
        }
	}
}
