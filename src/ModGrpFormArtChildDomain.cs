/*
 * Builds and keeps an in-memory list of the non-deleted arts of one group for the modgrp form,
 * exposed as a DataView whose rows carry an extra 0/1 flag column. LoadData fills the view with
 * every art of the group and no filter. LoadDataAndSightDataFromModGrp flags the arts already
 * linked to a given modgrp and filters the view so that only unflagged arts show. SetSignOfModGrp
 * then flips flags, which hides or reveals arts through that filter. UpdateSource replays pending
 * ART changes from the ModificationManager dataset onto the view's table, using the group id kept
 * by the last load, so one of the load methods must run before the other members are used.
 */
using System;
using System.Data;
using System.Text;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents child domain of the modgrp group form for providing art data
    /// the modgrp group dosn't belongs
    /// </summary>
	internal class ModGrpFormArtChildDomain
	    :
            ChildBaseDamain,
            IModGrpFormArtDomain,
            IModGrpFormShowArtDomain
	{
        /// <summary>
        /// Runs the queries built by LoadArtTable and LoadArtModGrpTable.
        /// </summary>
        private DBManager dbManager;
        /// <summary>
        /// View handed out through Source; null until a load method runs and again after
        /// ClearSource, and each load replaces both the view and the table behind it.
        /// </summary>
        private DataView artSource;
        /// <summary>
        /// Name of the computed flag column, where 0 means not in the modgrp and 1 means in it; the
        /// same string is used as the SELECT alias, in every flag edit and in the row filter, so
        /// these must stay in step.
        /// </summary>
        private string artIsInModGrpColumnName;
        /// <summary>
        /// Group id of the last load; UpdateSource adds a new art only when its GRPID equals this
        /// value.
        /// </summary>
        private int grpId;

        /// <summary>
        /// Object constructor
        /// </summary>
        /// <param name="dbManager">The reference is to DBManager object</param>
        /// <param name="mainDataSet">The reference is to MainDataSet object</param>
        public ModGrpFormArtChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
        {
            this.dbManager = dbManager;
            this.artSource = null;
            this.artIsInModGrpColumnName = "artIsInModGrp";
        }

        #region IModGrpFormArtDomain Members

        /// <summary>
        /// Returns this same instance, so the show interface shares this object's fields with the
        /// wrapper.
        /// </summary>
        IModGrpFormShowArtDomain IModGrpFormArtDomain.IShowDomain
        {
            get
            {
                return this;
            }
        }
        #endregion

        #region IModGrpFormShowArtDomain Members

        void IModGrpFormShowArtDomain.LoadData(int grpId)
        {
            string methodName = string.Format("LoadData({0})", grpId.ToString());
            Log.Write(methodName, Log.MessageType.MethodWasCalled, this);

            try
            {
                // The started event goes out before the query and the finished event is sent in
                // finally, so the interface gets the finished event even when loading throws.
                this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
                this.SendInfoEventToInterface(DomainResourceManager.GetString(8600));

                this.artSource = null;
                this.artSource = new DataView();
                // No RowFilter is set, so every art of the group is visible, each with flag 0.
                this.artSource.Table = LoadArtTable(grpId);
                // The group id is assigned only after LoadArtTable has returned.
                this.grpId = grpId;
            }
            catch(Exception ex)
            {
                // Logs the failure, then rethrows with throw; so the caller gets the original
                // exception and stack trace.
                Log.Write(ex, this);
                throw;
            }
            finally
            {
                this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
            }
        }

        /// <summary>
        /// Worked example: grpId 5 has arts 1, 2 and 3, and modGrpId 9 links arts 2 and 7. Art 2
        /// gets flag 1, art 7 is ignored because it is not in the group's table, and the resulting
        /// view shows arts 1 and 3.
        /// </summary>
        void  IModGrpFormShowArtDomain.LoadDataAndSightDataFromModGrp(int grpId, Nullable<int> modGrpId)
        {
            string methodName = string.Format(
                "LoadDataExcludeDataFromSDept({0},{1})",
                grpId.ToString(),
                (modGrpId.HasValue ? modGrpId.ToString() : "null")
                );

            Log.Write(methodName, Log.MessageType.MethodWasCalled, this);

            try
            {
                this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
                this.SendInfoEventToInterface(DomainResourceManager.GetString(8600));


                // select and modify needed field values
                DataTable tempTable = LoadArtTable(grpId);
                this.grpId = grpId;

                // Without a modgrp id, or when the group has no arts, no flag is set and the
                // filter below lets every art through.
                if( modGrpId.HasValue && tempTable.Rows.Count != 0)
                {
                    // select all artmodgrp and set on the field artIsInModGrp
                    // value 1(i.e. on sign)

                    DataTable artModGrp = LoadArtModGrpTable( modGrpId.Value);

                    foreach( DataRow row in artModGrp.Rows)
                    {
                        // The cast expects the link table's art id column to hold an int.
                        int artId = (int)row[ArtModGrpArtIdColumnName];

                        string filter = string.Format("{0} = {1}", ArtArtIdColumnName, artId.ToString());
                        // Select filters the loaded table in memory; only the first matching row
                        // is flagged.
                        DataRow[] arts = tempTable.Select(filter);

                        if( arts.Length != 0)
                        {
                            DataRow art = arts[0];
                            art.BeginEdit();
                            art[artIsInModGrpColumnName] = 1;
                            art.EndEdit();
                        }
                    }
                    artModGrp = null;
                }

                // select only arts which hasn't sign of modgrp
                this.artSource = null;

                this.artSource = new DataView();
                this.artSource.Table = tempTable;
                // A DataView filter is re-evaluated as rows change, so later flag edits from
                // SetSignOfModGrp add rows to or remove them from the view without reloading.
                this.artSource.RowFilter = string.Format("{0} = 0", artIsInModGrpColumnName);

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

        /// <summary>
        /// With the filter from LoadDataAndSightDataFromModGrp, passing true hides the given arts
        /// and passing false shows them again; after LoadData, where there is no filter, only the
        /// flag values change.
        /// </summary>
        void IModGrpFormShowArtDomain.SetSignOfModGrp( int[] artIds, Boolean artIsInModGrpGroup)
        {
            string methodName = string.Format("Int32[] artIds,{0})", artIsInModGrpGroup.ToString());
            Log.Write(methodName, Log.MessageType.MethodWasCalled, this);

            try
            {
                // A load method must have run first, because artSource is null before that and
                // after ClearSource.
                DataTable table = this.artSource.Table;

                if( table == null || table.Rows.Count == 0)
                {
                    return;
                }

                foreach( int artId in artIds)
                {
                    // Rows.Find looks up by the table's primary key; ids with no matching row are
                    // skipped.
                    DataRow row = table.Rows.Find(artId);

                    if( row != null)
                    {
                        row.BeginEdit();
                        row[artIsInModGrpColumnName] = ( artIsInModGrpGroup ? 1 : 0);
                        row.EndEdit();
                    }
                }
            }
            catch(Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        /// <summary>
        /// Returns true only when the view's table was changed, and in that case its changes are
        /// accepted before returning.
        /// </summary>
        Boolean IModGrpFormShowArtDomain.UpdateSource()
        {
            Log.Write("UpdateSource()", Log.MessageType.MethodWasCalled, this);

            try
            {
                bool updated = false;

                // GetChanges returns null when the shared ART table has no pending changes, which
                // is handled by the check below.
                MainDataSet.ARTDataTable table =
                    (MainDataSet.ARTDataTable)ModificationManager.GetInstance().DataSet.ART.GetChanges();

                if( table == null || table.Rows.Count == 0)
                {
                    return updated;
                }

                DataTable sourceTable = this.artSource.Table;

                foreach( MainDataSet.ARTRow row in table)
                {
                    DataRowState state = row.RowState;

                    switch( state)
                    {
                        case DataRowState.Added :
                        {
                            // Only non-deleted arts of the loaded group are added; with grpId 5,
                            // an added art with GRPID 6 is skipped.
                            if( row.DELFLAG != 0 || row.GRPID != this.grpId)
                            {
                                break;
                            }

                            DataRow artRow = sourceTable.NewRow();

                            artRow[ArtArtIdColumnName] = row.ARTID;
                            artRow[ArtArtCodeColumnName] = row.ARTCODE;
                            artRow[ArtArtNameColumnName] = row.ARTNAME;
                            // New arts start unflagged, so they pass the filter of either load
                            // method.
                            artRow[artIsInModGrpColumnName] = 0;


                            sourceTable.Rows.Add( artRow);   

                            updated = true;
                        }
                            break;
                        case DataRowState.Modified :
                        {
                            // Only arts already in the list are updated; GRPID is not checked in
                            // this branch.
                            DataRow artRow = sourceTable.Rows.Find( new object[] {row.ARTID});

                            if ( artRow != null)
                            {
                                artRow.BeginEdit();

                                if( row.DELFLAG == 0)
                                {
                                    artRow[ArtArtCodeColumnName] = row.ARTCODE;
                                    artRow[ArtArtNameColumnName] = row.ARTNAME;
                                }
                                else
                                {
                                    // A row in the Unchanged state is marked Deleted here and is
                                    // removed for good by the AcceptChanges call below.
                                    artRow.Delete();
                                }

                                artRow.EndEdit();

                                updated = true;
                            }
                        }
                            break;
                    }
                }

                if( updated)
                {
                    // Accepting commits the edits, so the table holds no pending state and deleted
                    // rows drop out of the view.
                    sourceTable.AcceptChanges();
                }

                return updated;
            }
            catch(Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        DataView IModGrpFormShowArtDomain.Source
        {
            get
            {
                return this.artSource;
            }
        }

        string IModGrpFormShowArtDomain.ArtIdColumnName
        {
            get
            {
                return ArtArtIdColumnName;
            }
        }

        string IModGrpFormShowArtDomain.ArtCodeColumnName
        {
            get
            {
                return ArtArtCodeColumnName;
            }
        }

        string IModGrpFormShowArtDomain.ArtNameColumnName
        {
            get
            {
                return ArtArtNameColumnName;
            }
        }
        #endregion

        /// <summary>
        /// Clears source table
        /// </summary>
        public override void ClearSource()
        {
            // After this, Source returns null and SetSignOfModGrp and UpdateSource need a new load
            // first.
            this.artSource = null;
        }

        /// <summary>
        /// Does nothing since parent's use only source table
        /// </summary>
        public override void ClearUsedMainDataSetTables()
        {
        }

        /// <summary>
        /// Obtain art data identified by grpId
        /// </summary>
        /// <param name="grpId">The identifier of art data which belongs to</param>
        /// <returns>DataTable object containing a list of arts</returns>
        private DataTable LoadArtTable(Int32 grpId)
        {
            // The select list holds the three art columns plus a literal 0 aliased to the flag
            // column, so every loaded art starts unflagged.
            string columns = string.Format
                (
                    "{0},{1},{2},0 as {3}",
                    ArtArtIdColumnName,
                    ArtArtCodeColumnName,
                    ArtArtNameColumnName,
                    this.artIsInModGrpColumnName
                );

            // Keeps only the arts of the given group whose delete flag is 0.
            string filter = string.Format
                (
                    "{0} = {1} AND {2} = 0",
                    ArtGrpIdColumnName,
                    grpId.ToString(),
                    ArtDelflagColumnName
                );


            string sql = string.Format(
                "SELECT {0} FROM {1} WHERE {2}",
                columns,
                ArtTableName,
                filter
                );

            DataTable artTable = this.dbManager.GetDir(sql);
            // Unlocks the computed flag column so that the flag edits in this class can write to
            // it.
            artTable.Columns[this.artIsInModGrpColumnName].ReadOnly = false;
            artTable.TableName = ArtTableName;
            return artTable;
        }

        /// <summary>
        /// Obtain artmodgrp data identified by modGrpId
        /// </summary>
        /// <param name="modGrpId">The identifier of modgrp data which data belongs to</param>
        /// <returns>DataTable object containing a list of artmodgrps</returns>
        private DataTable LoadArtModGrpTable(Int32 modGrpId)
        {
            // Keeps only the non-deleted links of the given modgrp.
            string filter = string.Format(
                "{0} = 0 AND {1} = {2}",
                ArtModGrpDelflagColumnName,
                ArtModGrpModGrpIdColumnName,
                modGrpId
                );

            DataTable artModGrpTable =
                this.dbManager.GetDir( ArtModGrpTableName, filter, "", "", false);

            return artModGrpTable;
        }
    }
}
