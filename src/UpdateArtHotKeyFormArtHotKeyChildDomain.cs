/*
 * Backs the add, modify and restore form for a single hot key; the same object serves as every
 * facet of that form. LoadRecordIntoDataSet fetches one row by id, merges it into the shared
 * MainDataSet and copies it into the artHotKeyInfo snapshot that Source exposes. Add, Modify and
 * Restore only edit MainDataSet.ARTHOTKEY rows and leave them as pending changes. Modify and
 * Restore find their row in that table, so they act only after a load or merge has put it there,
 * and they do nothing otherwise.
 */
using System;
using System.Text;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using System.Data;


namespace QuaneRen.MP2003.SAManager.Domain
{
    internal class UpdateArtHotKeyFormArtHotKeyChildDomain
        : ChildBaseDamain,
            IUpdateArtHotKeyFormRestoreArtHotKeyDomain,
                IUpdateArtHotKeyFormModifyArtHotKeyDomain,
                    IUpdateArtHotKeyFormAddArtHotKeyDomain,
                        IUpdateArtHotKeyFormShowArtHotKeyDomain,
                            IUpdateArtHotKeyFormArtHotKeyDomain
    {
        /// <summary>
        /// Snapshot of the loaded hot key; RecordWasFound stays false until a load succeeds.
        /// </summary>
        private ArtHotKeyInfo artHotKeyInfo;
        private DBManager dbManager;
        private string message;


        public UpdateArtHotKeyFormArtHotKeyChildDomain(DBManager dbManager, MainDataSet mainDataSet)
            : base(mainDataSet)
        {
			
            this.dbManager = dbManager;
            
            artHotKeyInfo = new ArtHotKeyInfo();
            artHotKeyInfo.RecordWasFound = false;
        }

        
        /// <summary>
        /// Finds a hot key by set id and stroke, for example to see whether a stroke is already
        /// taken in a set, whether that key is active or deleted.
        /// </summary>
        ArtHotKeyInfo IUpdateArtHotKeyFormArtHotKeyDomain.GetArtHotKeyInfo(int artHotKeySetId, string artHotKeyStroke)
        {
            message = String.Format("GetArtHotKeyInfo({0},{1})", artHotKeySetId.ToString(), artHotKeyStroke);
            Log.Write(message, Log.MessageType.Debug, this);

            // The stroke goes inside a quoted SQL literal, so each single quote is doubled; for
            // example a'b becomes a''b.
            artHotKeyStroke = artHotKeyStroke.Replace("'", "''");

            DataTable dbTable = null;
            ArtHotKeyInfo result = new ArtHotKeyInfo();

            string condition = String.Format("{0} = {1} AND {2} = '{3}'",
                                                ArtHotKeyArtHotKeySetIdColumnName, artHotKeySetId.ToString(),
                                                ArtHotKeyArtHotKeyStrokeColumnName, artHotKeyStroke);

            // No catch here, so failures reach the caller without being logged by this method.
            try
            {
                dbTable = dbManager.GetDir(ArtHotKeyTableName, condition, "", "", false);

                if (dbTable == null || dbTable.Rows.Count == 0)
                {
                    result.RecordWasFound = false;

                }
                else
                {
                    // Only the first match is used.
                    DataRow row = dbTable.Rows[0];

                    result.RecordWasFound = true;

                    result.ArtHotKeyId = (int)row[ArtHotKeyArtHotKeyIdColumnName];
                    result.ArtHotKeySetId = (int)row[ArtHotKeyArtHotKeySetIdColumnName];

                    if (row.IsNull(ArtHotKeyPackIdColumnName))
                    {
                        // A null pack id is recorded through SetPackIdNull rather than by
                        // assigning a value.
                        result.SetPackIdNull();
                    }
                    else
                    {
                        result.PackId = (int)row[ArtHotKeyPackIdColumnName];
                    }

                    result.ArtHotKeyStroke = (string)row[ArtHotKeyArtHotKeyStrokeColumnName];
                    
                    result.Delflag = ((short)row[ArtHotKeyDelflagColumnName] == 1);
                }

                return result;
            }
            finally
            {
                if (dbTable != null)
                {
                    dbTable.Clear();
                }
            }
        }


        IUpdateArtHotKeyFormShowArtHotKeyDomain IUpdateArtHotKeyFormArtHotKeyDomain.IShowDomain
        {
            get { return this; }
        }

        IUpdateArtHotKeyFormAddArtHotKeyDomain IUpdateArtHotKeyFormArtHotKeyDomain.IAddDomain
        {
            get { return this; }
        }

        IUpdateArtHotKeyFormModifyArtHotKeyDomain IUpdateArtHotKeyFormArtHotKeyDomain.IModifyDomain
        {
            get { return this; }
        }

        IUpdateArtHotKeyFormRestoreArtHotKeyDomain IUpdateArtHotKeyFormArtHotKeyDomain.IRestoreDomain
        {
            get { return this; }
        }



        void IUpdateArtHotKeyFormShowArtHotKeyDomain.LoadRecordIntoDataSet(int artHotKeyId)
        {
            message = String.Format("LoadRecordIntoDataSet({0})", artHotKeyId.ToString());
            Log.Write(message, Log.MessageType.Debug, this);

            DataTable dbTable = null;

            try
            {
                #region Load Data From Database

                SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);

                SendInfoEventToInterface(
                    DomainResourceManager.GetString(2553));

                String condition;
                condition = String.Format("{0} = {1}", ArtHotKeyArtHotKeyIdColumnName, artHotKeyId.ToString());

                dbTable = dbManager.GetDir(ArtHotKeyTableName, condition, "", "", false);

                #endregion

                #region Check And If Correct Set ArtHorKeyForm Data

                // A missing record only clears the found flag; the other snapshot fields keep the
                // values from any earlier load.
                if (dbTable == null || dbTable.Rows.Count == 0)
                {
                    artHotKeyInfo.RecordWasFound = false;

                }
                else
                {
                    #region Merge DataTables

                    // The merge puts the row into mainDataSet, where FindByARTHOTKEYID can reach
                    // it and Modify or Restore can edit it later.
                    mainDataSet.Merge(dbTable);

                    #endregion

                    #region Set Data

                    MainDataSet.ARTHOTKEYRow row = mainDataSet.ARTHOTKEY.FindByARTHOTKEYID(artHotKeyId);

                    artHotKeyInfo.RecordWasFound = true;

                    artHotKeyInfo.ArtHotKeyId = row.ARTHOTKEYID;
                    artHotKeyInfo.ArtHotKeySetId = row.ARTHOTKEYSETID;

                    if (row.IsPACKIDNull())
                    {
                        artHotKeyInfo.SetPackIdNull();
                    }
                    else
                    {
                        artHotKeyInfo.PackId = row.PACKID;
                    }

                    artHotKeyInfo.ArtHotKeyStroke = row.ARTHOTKEYSTROKE;

                    // The short flag 1 becomes true; any other value becomes false.
                    artHotKeyInfo.Delflag = (row.DELFLAG == 1);

                    #endregion

                }

                #endregion
            }
            catch (Exception exc)
            {
                Log.Write(exc, this);
                throw;
            }
            finally
            {
                SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);

                if (dbTable != null)
                {
                    dbTable.Clear();
                }
            }
        }

        ArtHotKeyInfo IUpdateArtHotKeyFormShowArtHotKeyDomain.Source
        {
            get { return artHotKeyInfo; }
        }


        void IUpdateArtHotKeyFormAddArtHotKeyDomain.Add(int artHotKeySetId, int packId, string artHotKeyStroke)
        {
            message = String.Format("Add({0},{1},{2})", artHotKeySetId.ToString(), packId.ToString(), artHotKeyStroke);
            Log.Write(message, Log.MessageType.Debug, this);

            try
            {
                SendInfoEventToInterface(
                    DomainResourceManager.GetString(2552));

                #region Get Last PrimaryKey

                // The value from GetLatestPrimatyKey is used directly as the new row's id.
                int latestId = dbManager.GetLatestPrimatyKey(ArtHotKeyTableName, ArtHotKeyArtHotKeyIdColumnName);

                #endregion

                #region Add New ArtHotKey

                // The new row is created active, with its update counter at 0, and stays pending
                // in mainDataSet.
                MainDataSet.ARTHOTKEYRow row = mainDataSet.ARTHOTKEY.NewARTHOTKEYRow();

                row.ARTHOTKEYID = latestId;
                row.ARTHOTKEYSETID = artHotKeySetId;
                row.PACKID = packId;
                row.ARTHOTKEYSTROKE = artHotKeyStroke;
                row.DELFLAG = 0;
                row.UPDATENUM = 0;

                mainDataSet.ARTHOTKEY.AddARTHOTKEYRow(row);

                #endregion
            }
            catch (Exception exc)
            {
                Log.Write(exc, this);
                throw;
            }
        }


        void IUpdateArtHotKeyFormModifyArtHotKeyDomain.Modify(int artHotKeyId, int artHotKeySetId, int packId, string artHotKeyStroke)
        {
            message = String.Format("Modify({0},{1},{2},{3}", 
                                        artHotKeyId.ToString(), 
                                        artHotKeySetId.ToString(),
                                        packId.ToString(),
                                        artHotKeyStroke);
            Log.Write(message, Log.MessageType.Debug, this);
            
            try
            {
                #region Modify Current ArtHotKey

                SendInfoEventToInterface(
                    DomainResourceManager.GetString(2551));


                // A null row, meaning the record was never loaded into mainDataSet, makes the call
                // do nothing, with no error.
                MainDataSet.ARTHOTKEYRow row = mainDataSet.ARTHOTKEY.FindByARTHOTKEYID(artHotKeyId);

                if (row != null)
                {
                    row.ARTHOTKEYSETID = artHotKeySetId;
                    row.PACKID = packId;
                    // The delete flag is left untouched, unlike in Restore.
                    row.ARTHOTKEYSTROKE = artHotKeyStroke;
                }

                #endregion
            }
            catch (Exception exc)
            {
                Log.Write(exc, this);
                throw;
            }
        }


        void IUpdateArtHotKeyFormRestoreArtHotKeyDomain.Restore(int artHotKeyId, int artHotKeySetId, int packId, string artHotKeyStroke)
        {
            message = String.Format("Restore({0},{1},{2},{3})",
                                        artHotKeyId.ToString(),
                                        artHotKeySetId.ToString(),
                                        packId.ToString(),
                                        artHotKeyStroke);
            Log.Write(message, Log.MessageType.Debug, this);

            try
            {
                #region Restore Current ArtHotKey

                SendInfoEventToInterface(
                    DomainResourceManager.GetString(2550));

                MainDataSet.ARTHOTKEYRow row = mainDataSet.ARTHOTKEY.FindByARTHOTKEYID(artHotKeyId);

                if (row != null)
                {
                    row.ARTHOTKEYSETID = artHotKeySetId;
                    row.PACKID = packId;
                    row.ARTHOTKEYSTROKE = artHotKeyStroke;
                    // Setting the flag back to 0 is the only difference from Modify.
                    row.DELFLAG = 0;
                }

                #endregion
            }
            catch (Exception exc)
            {
                Log.Write(exc, this);
                throw;
            }
        }


        public override void ClearSource()
        {
            // Only the found flag is reset; the other snapshot fields keep their values.
            artHotKeyInfo.RecordWasFound = false;
        }
        public override void ClearUsedMainDataSetTables()
        {
            mainDataSet.ARTHOTKEY.Clear();
        }
    }
}
