/*
 * Keeps a table of the arts linked to one modgrp for the modgrp form and stages or writes changes
 * to those links. LoadData queries the non-deleted arts whose ids appear in non-deleted link rows
 * of the modgrp, and UpdateSource replays pending ART and ARTMODGRP changes from the
 * ModificationManager dataset onto that table. Add and Delete work in the shared
 * mainDataSet.ARTMODGRP table. For more than 500 ids they check the server constraints, write at
 * once and then clear the staged rows. For 500 or fewer they leave the rows staged and set
 * callSaveMethod so that the caller saves them. LoadData must run before UpdateSource or Source is
 * used.
 */
using System;
using System.Data;
using System.Text;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Represents child domain of the modgrp group form for providing artmodgrp data
    /// </summary>
	internal class ModGrpFormArtModGrpChildDomain
	    :
            ChildBaseDamain,
            IModGrpFormArtModGrpDomain,
            IModGrpFormShowArtModGrpDomain,
            IModGrpFormUpdateArtModGrpDomain
	{
        /// <summary>
        /// Runs the read queries, and the immediate writes of large Add and Delete batches.
        /// </summary>
        private DBManager dbManager;
        /// <summary>
        /// Art rows of the loaded modgrp; null until LoadData runs and again after ClearSource.
        /// </summary>
        private DataTable artModGrpTable;
        private string artIsInModGrp;
        /// <summary>
        /// Used only by ThrowConstraintException to check staged rows before an immediate write.
        /// </summary>
        private ServerConstraintsDomain serverConstraintsDomain;

        /// <summary>
        /// Object constructor
        /// </summary>
        /// <param name="dbManager">The reference is to DBManager object</param>
        /// <param name="mainDataSet">The reference is to MainDataSet object</param>
        /// <param name="serverConstraintsDomain">The reference is to ServerConstraintsDomain object</param>
        public ModGrpFormArtModGrpChildDomain(
            DBManager dbManager,
            MainDataSet mainDataSet,
            ServerConstraintsDomain serverConstraintsDomain
            ) : base(mainDataSet)
        {
            this.dbManager = dbManager;
            this.artModGrpTable = null;
            this.artIsInModGrp = "artIsInModGrp";
            this.serverConstraintsDomain = serverConstraintsDomain;
        }

        #region IModGrpFormArtModGrpDomain Members

        /// <summary>
        /// Both interface properties return this instance, so the show and update interfaces share
        /// one object.
        /// </summary>
        IModGrpFormShowArtModGrpDomain IModGrpFormArtModGrpDomain.IShowDomain
        {
            get
            {
                return this;
            }
        }

        IModGrpFormUpdateArtModGrpDomain IModGrpFormArtModGrpDomain.IUpdateDomain
        {
            get
            {
                return this;
            }
        }
        #endregion

        #region IModGrpFormShowArtModGrpDomain Members

        void IModGrpFormShowArtModGrpDomain.LoadData(int modGrpId)
        {
            string methodName = string.Format("LoadData({0})", modGrpId.ToString());
            Log.Write(methodName, Log.MessageType.MethodWasCalled, this);

            try
            {
                this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
                this.SendInfoEventToInterface(DomainResourceManager.GetString(8700));


                string columns = string.Format
                    (
                        "{0},{1},{2}",
                        ArtArtIdColumnName,
                        ArtArtCodeColumnName,
                        ArtArtNameColumnName,
                        this.artIsInModGrp
                    );

                // First part of the condition: the art itself must not be deleted.
                string artFilter = string.Format
                (
                    "{0}.{1} = 0 AND ",
                    ArtTableName,
                    ArtDelflagColumnName
                );

                // Opens a subquery that restricts art ids to those linked to the modgrp.
                artFilter +=  string.Format
                    (
                        "{0}.{1} IN (",
                        ArtTableName,
                        ArtArtIdColumnName
                    );


                artFilter += string.Format
                    (
                        "SELECT {0}.{1} FROM {0} ",
                        ArtModGrpTableName,
                        ArtModGrpArtIdColumnName
                    );

                // Closes the subquery: with modGrpId 9 it keeps link rows whose modgrp id is 9 and
                // whose delete flag is 0, so an art whose only link is deleted is not loaded.
                artFilter += string.Format
                    (
                        "WHERE {0}.{1} = {2} AND {0}.{3} = 0)",
                        ArtModGrpTableName,
                        ArtModGrpModGrpIdColumnName,
                        modGrpId.ToString(),
                        ArtModGrpDelflagColumnName
                    );


                string sql = string.Format(
                    "SELECT {0} FROM {1} WHERE {2}",
                    columns,
                    ArtTableName,
                    artFilter
                    );

                this.artModGrpTable = null;

                this.artModGrpTable = this.dbManager.GetDir(sql);
                // The table is named after the link table even though its rows hold art columns.
                this.artModGrpTable.TableName = ArtModGrpTableName;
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
        /// Returns true only when the loaded table changed, and in that case its changes are
        /// accepted before returning.
        /// </summary>
        Boolean IModGrpFormShowArtModGrpDomain.UpdateSource()
        {
            Log.Write("UpdateSource()", Log.MessageType.MethodWasCalled, this);

            try
            {
                bool updated = false;
                DataRow artModGrpRow;

                // update changes in ART table
                MainDataSet.ARTDataTable artTable =
                    (MainDataSet.ARTDataTable)ModificationManager.GetInstance().DataSet.ART.GetChanges();

                // GetChanges returns null when there are no pending ART changes; only Modified art
                // rows are handled below.
                if( artTable != null)
                {

                    foreach( MainDataSet.ARTRow row in artTable)
                    {
                        DataRowState state = row.RowState;

                        switch( state)
                        {
                            case DataRowState.Modified:
                            {
                                // Only arts already shown are updated; a deleted art is removed
                                // and the others get the new code and name.
                                DataRow artRow = this.artModGrpTable.Rows.Find( new object[] {row.ARTID});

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
                                        artRow.Delete();
                                    }
                                    artRow.EndEdit();

                                    updated = true;
                                }
                            }
                                break;
                        }
                    }
                }


                // update changes in ARTMODGRP table
                MainDataSet.ARTMODGRPDataTable artModGrpTable =
                    (MainDataSet.ARTMODGRPDataTable)ModificationManager.GetInstance().DataSet.ARTMODGRP.GetChanges();

                if( artModGrpTable != null)
                {

                    foreach( MainDataSet.ARTMODGRPRow row in artModGrpTable)
                    {
                        DataRowState state = row.RowState;

                        switch( state)
                        {
                            case DataRowState.Added:
                            {
                                // An added link whose art is not yet shown makes the art be read
                                // from the database, because the shared link row holds only ids.
                                if ( this.artModGrpTable.Rows.Find( row.ARTID) == null)
                                {
                                    // select art
                                    string filter = string.Format
                                        (
                                            "{0} = {1} AND {2} = 0",
                                            ArtArtIdColumnName,
                                            row.ARTID.ToString(),
                                            ArtDelflagColumnName
                                        );


                                    DataTable foundArtTable = dbManager.GetDir( ArtTableName, filter, "", "", false);

                                    // A missing or deleted art adds nothing, and updated is left
                                    // as it was.
                                    if(  foundArtTable != null && foundArtTable.Rows.Count != 0)
                                    {
                                        DataRow foundArtRow = foundArtTable.Rows[0];
                                        artModGrpRow = this.artModGrpTable.NewRow();
                                        artModGrpRow[ArtArtIdColumnName] = foundArtRow[ArtArtIdColumnName];
                                        artModGrpRow[ArtArtCodeColumnName] = foundArtRow[ArtArtCodeColumnName];
                                        artModGrpRow[ArtArtNameColumnName] = foundArtRow[ArtArtNameColumnName];

                                        this.artModGrpTable.Rows.Add( artModGrpRow);
                                        updated = true;
                                    }
                                }
                            }
                                break;
                            case DataRowState.Modified:
                            {
                                // Reading the Original version is valid here because Modified rows
                                // keep their original values; the cast expects the delete flag
                                // column to be a short.
                                short originalModGrpDelflag = (short)row[ArtModGrpDelflagColumnName, DataRowVersion.Original];
                                short modGrpDelflag = row.DELFLAG;

                                // Only the move from 0 to 1 removes the art; for example, a link
                                // restored from 1 to 0 changes nothing here.
                                if ( originalModGrpDelflag == 0 && modGrpDelflag == 1)
                                {
                                    DataRow tempArtModGrpRow = this.artModGrpTable.Rows.Find( new object[] {row.ARTID});

                                    if( tempArtModGrpRow != null)
                                    {
                                        tempArtModGrpRow.BeginEdit();
                                        tempArtModGrpRow.Delete();
                                        tempArtModGrpRow.EndEdit();
                                        updated = true;
                                    }
                                }
                            }
                                break;
                        }
                    }
                }

                if( updated)
                {
                    // Commits the edits so that deleted rows leave the table and no pending state
                    // remains.
                    this.artModGrpTable.AcceptChanges();
                }

                return updated;
            }
            catch(Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        DataTable IModGrpFormShowArtModGrpDomain.Source
        {
            get
            {
                return this.artModGrpTable;
            }
        }

        string IModGrpFormShowArtModGrpDomain.ArtIdColumnName
        {
            get
            {
                return ArtArtIdColumnName;
            }
        }

        string IModGrpFormShowArtModGrpDomain.ArtCodeColumnName
        {
            get
            {
                return ArtArtCodeColumnName;
            }
        }

        string IModGrpFormShowArtModGrpDomain.ArtNameColumnName
        {
            get
            {
                return ArtArtNameColumnName;
            }
        }
        #endregion

        #region IModGrpFormUpdateArtModGrpDomain Members

        /// <summary>
        /// Worked example: with 600 ids, 600 link rows are staged, checked, written at once and
        /// then cleared in finally whether or not the write succeeded, and callSaveMethod is false.
        /// With 20 ids the rows stay staged and callSaveMethod is true.
        /// </summary>
        void IModGrpFormUpdateArtModGrpDomain.Add(Int32 modGrpId, Int32[] artIds, out Boolean callSaveMethod)
        {
            string methodName = string.Format("Add({0},Int32[] artIds, out Boolean callSaveMethod)", modGrpId.ToString());
            Log.Write(methodName, Log.MessageType.MethodWasCalled, this);

            try
            {
                this.SendInfoEventToInterface(DomainResourceManager.GetString(8701));

                foreach( int artId in artIds)
                {
                    // Stages one new link row per id in the shared ARTMODGRP table.
                    mainDataSet.ARTMODGRP.AddARTMODGRPRow( artId, modGrpId, 0, 0);
                }

                // The count 500 decides between writing now and leaving the save to the caller.
                if ( artIds.Length > 500)
                {
                    try
                    {
                        // Throws ServerPolicyException before anything is written when a
                        // constraint is broken; the finally block still clears the staged rows.
                        ThrowConstraintException( mainDataSet.ARTMODGRP);
    
                        this.dbManager.UpdateDir( this.mainDataSet.ARTMODGRP);
                        callSaveMethod = false;
                    }
                    finally
                    {
                        // rollback data
                        this.mainDataSet.ARTMODGRP.Clear();
                    }
                }
                else
                {
                    // The staged rows stay in mainDataSet, and the caller must run its save for
                    // them to reach the database.
                    callSaveMethod = true;
                }

            }
            catch(Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        /// <summary>
        /// Large batches stage new rows with a different third argument than Add and write them at
        /// once. Small batches load the existing links from the database, merge them into
        /// mainDataSet and set their DELFLAG to 1, leaving the save to the caller.
        /// </summary>
        void IModGrpFormUpdateArtModGrpDomain.Delete(Int32 modGrpId, Int32[] artIds, out Boolean callSaveMethod)
        {
            string methodName = string.Format("Delete({0},Int32[] artIds, out Boolean callSaveMethod)", modGrpId.ToString());
            Log.Write(methodName, Log.MessageType.MethodWasCalled, this);

            try
            {
                if ( artIds.Length > 500)
		        {
		        	
		            try
		            {
		                foreach( int artId in artIds)
		                {
		                    mainDataSet.ARTMODGRP.AddARTMODGRPRow( artId, modGrpId, 1, 0);
		                }
		
		                // Checked before the write, so a broken constraint leaves the database
		                // untouched; the finally block still clears the staged rows.
		                ThrowConstraintException( mainDataSet.ARTMODGRP);
		
		                this.dbManager.UpdateDir( this.mainDataSet.ARTMODGRP);
		                callSaveMethod = false;
		            }
		            finally
		            {
		                // rollback data
		                this.mainDataSet.ARTMODGRP.Clear();
		            }
                }
                else
                {
                    // Reads only non-deleted links of this modgrp for the given ids, in batches.
                    DataTable artModGrpTable = LoadArtModGrpRecords( modGrpId, artIds);

                    mainDataSet.Merge( artModGrpTable);
                    artModGrpTable = null;

                    foreach( MainDataSet.ARTMODGRPRow artModGrpRow in mainDataSet.ARTMODGRP)
                    {
                        // Skips rows of other modgrps and rows whose art id was not requested,
                        // including any already present in the shared table; Array.IndexOf scans
                        // the id array for each row.
                        if( artModGrpRow.MODGRPID != modGrpId || Array.IndexOf( artIds, artModGrpRow.ARTID) < 0) continue;
                        artModGrpRow.DELFLAG = 1;
                    }

		            callSaveMethod = true;
                }

            }
            catch(Exception ex)
            {
                Log.Write(ex, this);
                // On failure every row in the shared link table is dropped, including any rows
                // merged in the small path.
                mainDataSet.ARTMODGRP.Clear();
                throw;
            }
        }

        #endregion

        /// <summary>
        /// Clears source table
        /// </summary>
        public override void ClearSource()
        {
            this.artModGrpTable = null;
        }

        /// <summary>
        /// Clears use table of MainDataSet dataset
        /// </summary>
        public override void ClearUsedMainDataSetTables()
        {
            // Empties the shared table that Add and Delete stage their link rows in.
            mainDataSet.ARTMODGRP.Clear();
        }

        /// <summary>
        /// Obtain a list of artmodgrps data which have identifiers contained in artIds
        /// </summary>
        /// <param name="modGrpId">
        /// The identifier of modgrp group which the artmodgrps data
        /// belong to
        /// </param>
        /// <param name="artIds">The array of identifiers of artmodgrps data to obtain</param>
        /// <returns>DataTable object containing a list of artmodgrps data</returns>
        private DataTable LoadArtModGrpRecords( Int32 modGrpId, Int32[] artIds)
        {
            // Empty artIds runs no query and returns an empty table.
            string methodName = string.Format("LoadArtModGrpRecords({0},Int32[] artIds)", modGrpId.ToString());
            Log.Write(methodName, Log.MessageType.MethodWasCalled, this);

            int count = 0;
            string artIdList = string.Empty;
            char delimiter = ',';

            // The table name lets mainDataSet.Merge map these rows onto its ARTMODGRP table.
            DataTable artModGrp = new DataTable( ArtModGrpTableName);

            for( int i = 0; i < artIds.Length; i++)
            {
                int artId = artIds[i];

                artIdList += string.Format("{0}{1}", artId.ToString(), delimiter.ToString());

                // count is tested before it is incremented, so the first batch holds 26 ids and
                // later ones 25; for 60 ids the batches are indexes 0 to 25, 26 to 50 and 51 to
                // 59.
                if( count == 25 || i == artIds.Length -1)
                {
                    // Removes the trailing comma left after the last id.
                    artIdList = artIdList.Remove(artIdList.LastIndexOf(delimiter));

                    // The id list variable is reused to hold the full SELECT text.
                    artIdList = string.Format(
                        "SELECT * FROM {0} WHERE {0}.{1} = 0 AND {0}.{2} IN({3}) AND {0}.{4} = {5}",
                        ArtModGrpTableName,
                        ArtModGrpDelflagColumnName,
                        ArtModGrpArtIdColumnName,
                        artIdList,
                        ArtModGrpModGrpIdColumnName,
                        modGrpId.ToString()
                        );

                    // Each batch's rows are merged into one result table.
                    artModGrp.Merge( dbManager.GetDir( artIdList));
                    artModGrp.TableName = ArtModGrpTableName;


                    // reinit vars
                    artIdList = string.Empty;
                    // After this reset the increment below makes count 1, which is why batches
                    // after the first hold 25 ids.
                    count = 0;
                }

                count++;
            }

            return artModGrp;

        }

        /// <summary>
        /// Throws ServerPolicyException exception if in table table constraint was disturbed
        /// </summary>
        /// <param name="table">The table whose rows are checked against the server constraints</param>
        private void ThrowConstraintException( DataTable table)
        {
            bool disturbed;
            string policy;

            // The constraint check reports whether a constraint is broken and, if so, the policy
            // involved.
            serverConstraintsDomain.IsConstraintsDisturbed( table, out disturbed, out policy);

            if( disturbed)
            {
                string msg = this.DomainResourceManager.GetString(5400);
                // The resource text is formatted with the policy as its first argument and the
                // table name as its second.
                msg = string.Format( msg, policy, table.TableName);

                throw new ServerPolicyException( msg);
            }
        }
	}
}
