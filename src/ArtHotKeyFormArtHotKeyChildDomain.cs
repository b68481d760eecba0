/*
 * Backs the article hot-key list form. It loads the hot keys with one DELFLAG value into a single
 * DataTable, joined with their set, pack and article names. It soft-deletes a hot key by merging
 * its row into the shared MainDataSet and setting DELFLAG there. It also patches the loaded table
 * from the pending ARTHOTKEY changes without a full reload. One instance serves all three
 * interfaces, so the show and delete paths share artHotKeyTable. A load must run before
 * UpdateSource meets a modified row, because only the load gives the table the primary key that
 * Rows.Find needs.
 */
using System;
using System.Text;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.UserPermission;
using System.Data;


namespace QuaneRen.MP2003.SAManager.Domain
{
    internal class ArtHotKeyFormArtHotKeyChildDomain
        : ChildBaseDamain,
            IArtHotKeyFormDeleteArtHotKeyDomain, 
            IArtHotKeyFormShowArtHotKeyDomain, 
            IArtHotKeyFormArtHotKeyDomain
    {
        private DBManager dbManager;
        /// <summary>
        /// Rows shown by the form. Each LoadArtHotKeyData call replaces this table as a whole, and
        /// UpdateSource patches it in place, so a caller still holding an earlier Source reference
        /// keeps the old table.
        /// </summary>
        private DataTable artHotKeyTable;
        /// <summary>
        /// Scratch text for the debug log line that several methods build on entry. Each such call
        /// overwrites it.
        /// </summary>
        private string message;
        /// <summary>
        /// Current user's rights on the hot-key form object, built once here and handed out
        /// unchanged through IPermissions.
        /// </summary>
        private Permissions permissions;


        /// <summary>
        /// The table starts empty, keyless and without columns, named after the hot-key table. It
        /// gets columns and a primary key only on the first load.
        /// </summary>
        public ArtHotKeyFormArtHotKeyChildDomain(DBManager dbManager, MainDataSet mainDataSet, ICurrentSAUserPermissionsDomain userPermissions)
            : base(mainDataSet)
        {
            this.dbManager = dbManager;
            permissions = new Permissions(userPermissions, PermissionObject.ArtHotKeysForm);
            artHotKeyTable = new DataTable(ArtHotKeyTableName);
        }



        IPermissions IArtHotKeyFormArtHotKeyDomain.IPermissions
        {
            get { return permissions; }
        }

        /// <summary>
        /// Both navigation properties return this same object, so a caller reaching IShow and
        /// IDelete works on one shared table and data set.
        /// </summary>
        IArtHotKeyFormShowArtHotKeyDomain IArtHotKeyFormArtHotKeyDomain.IShow
        {
            get { return this; }
        }

        IArtHotKeyFormDeleteArtHotKeyDomain IArtHotKeyFormArtHotKeyDomain.IDelete
        {
            get { return this; }
        }

        /// <summary>
        /// Replaces the shown table with the hot keys whose DELFLAG is 0.
        /// </summary>
        void IArtHotKeyFormShowArtHotKeyDomain.LoadNotDeletedData()
        {
            Log.Write("LoadNotDeletedData()", Log.MessageType.Debug, this);
            LoadArtHotKeyData(0);
        }

        /// <summary>
        /// Replaces the shown table with the soft-deleted hot keys, those whose DELFLAG is 1.
        /// </summary>
        void IArtHotKeyFormShowArtHotKeyDomain.LoadDeletedData()
        {
            Log.Write("LoadDeletedData()", Log.MessageType.Debug, this);
            LoadArtHotKeyData(1);
        }

        /// <summary>
        /// Walks the pending ARTHOTKEY changes of ModificationManager's data set and mirrors each
        /// one onto the shown table. Returns true only if some shown row was added, refreshed or
        /// removed. Returns false when nothing is pending or no change touches the shown rows.
        /// </summary>
        bool IArtHotKeyFormShowArtHotKeyDomain.UpdateSource()
        {
            Log.Write("UpdateSource()", Log.MessageType.Debug, this);
            try
            {
                #region Update Source

                bool result = false;
                
                // GetChanges gives null when the table has no added, modified or deleted rows, and
                // the check below turns that into false.
                MainDataSet.ARTHOTKEYDataTable changedTable =
                    (MainDataSet.ARTHOTKEYDataTable)(ModificationManager.GetInstance().DataSet).ARTHOTKEY.GetChanges();

                if (changedTable == null || changedTable.Rows.Count == 0)
                {
                    return result;
                }

                DataRow targetRow;
                // Rows in the Deleted state match no case and are skipped. A soft delete that only
                // sets DELFLAG arrives here as Modified.
                foreach (MainDataSet.ARTHOTKEYRow row in changedTable.Rows)
                {
                    DataRowState state = row.RowState;
                    switch (state)
                    {
                        #region Added
                        
                        // A new hot key is appended, with its set, pack and article fetched by one
                        // query each, whatever its DELFLAG and whichever list is shown. Once the
                        // table is keyed, an id already present makes Rows.Add throw a
                        // ConstraintException.
                        case DataRowState.Added:

                            targetRow = artHotKeyTable.NewRow();

                            targetRow[ArtHotKeyArtHotKeyIdColumnName] =
                                row.ARTHOTKEYID;

                            targetRow[ArtHotKeyArtHotKeyStrokeColumnName] =
                                row.ARTHOTKEYSTROKE;

                            targetRow[ArtHotKeyDelflagColumnName] =
                                row.DELFLAG;


                            ArtHotKeySetInfo sInfo = GetArtHotKeySetInfo(row.ARTHOTKEYSETID);
							targetRow[ArtHotKeySetArtHotKeySetNameColumnName] = sInfo.ArtHotKeySetName;


							// A pack whose name comes back null is shown with an empty string. The
							// article is then looked up through the pack's ArtId, not through the
							// hot-key row.
							PackInfo pInfo = GetPackInfo(row.PACKID);
							if (pInfo.PackName == null)
							{
							    targetRow[PackPackNameColumnName] = "";
							}
							else
							{
							    targetRow[PackPackNameColumnName] = pInfo.PackName;
							}

							ArtInfo aInfo = GetArtInfo(pInfo.ArtId);
							targetRow[ArtArtIdColumnName] = aInfo.ArtId;
							targetRow[ArtArtNameColumnName] = aInfo.ArtName;
							targetRow[ArtArtCodeColumnName] = aInfo.ArtCode;


                            artHotKeyTable.Rows.Add(targetRow);

                            result = true;

                            break;

                        #endregion

                        #region Modified

                        case DataRowState.Modified:

                            // The Original version holds DELFLAG as it was read, so comparing it
                            // with the current value separates an edit from a delete or restore.
                            // Example: a row read with 0 and set to 1 by Delete gives 0 and 1, and
                            // the else branch removes it from the list.
                            short oldDelflag = (short)row[ArtHotKeyDelflagColumnName, DataRowVersion.Original];
                            short actualDelflag = row.DELFLAG;
                            targetRow = artHotKeyTable.Rows.Find(row.ARTHOTKEYID);

                            // Only an edit of a hot key that stays live refreshes its columns, and
                            // only when that hot key is on the shown list. Rows.Find returns null
                            // for any other row, which is then ignored.
                            if (oldDelflag == 0 && actualDelflag == 0)
                            {
                                if (targetRow != null)
                                {
                                    targetRow[ArtHotKeyArtHotKeyIdColumnName] =
                                        row.ARTHOTKEYID;

                                    targetRow[ArtHotKeyArtHotKeyStrokeColumnName] =
                                        row.ARTHOTKEYSTROKE;

                                    targetRow[ArtHotKeyDelflagColumnName] =
                                        row.DELFLAG;

                                    ArtHotKeySetInfo artHotKeySetInfo = GetArtHotKeySetInfo(row.ARTHOTKEYSETID);
                                    targetRow[ArtHotKeySetArtHotKeySetNameColumnName] = artHotKeySetInfo.ArtHotKeySetName;


                                    PackInfo packInfo = GetPackInfo(row.PACKID);
                                    if (packInfo.PackName == null)
                                    {
                                        targetRow[PackPackNameColumnName] = "";
                                    }
                                    else
                                    {
                                        targetRow[PackPackNameColumnName] = packInfo.PackName;
                                    }

                                    ArtInfo artInfo = GetArtInfo(packInfo.ArtId);
                                    targetRow[ArtArtIdColumnName] = artInfo.ArtId;
                                    targetRow[ArtArtNameColumnName] = artInfo.ArtName;
                                    targetRow[ArtArtCodeColumnName] = artInfo.ArtCode;


                                    result = true;
                                }
                            }
                            else
                            {
                                // A DELFLAG change, or an edit of a hot key that stays deleted,
                                // removes the row from the shown list. On the deleted list this
                                // means a restored hot key (1 to 0) drops out as well.
                                if (targetRow != null)
                                {
                                    targetRow.Delete();
                                    result = true;
                                }
                            }

                            break;

                        #endregion
                    }
                }

                // AcceptChanges turns Added rows into Unchanged and removes rows marked Deleted,
                // so the shown table holds no pending states. It runs only when some row was
                // touched.
                if (result)
                {
                    artHotKeyTable.AcceptChanges();
                }
                return result;

                #endregion
            }
            catch (Exception exc)
            {
                Log.Write(exc, this);
                throw;
            }
        }

        DataTable IArtHotKeyFormShowArtHotKeyDomain.Source
        {
            get { return artHotKeyTable; }
        }

        string IArtHotKeyFormShowArtHotKeyDomain.ArtHotKeyIdColumnName
        {
            get { return ArtHotKeyArtHotKeyIdColumnName; }
        }

        string IArtHotKeyFormShowArtHotKeyDomain.ArtHotKeyStrokeColumnName
        {
            get { return ArtHotKeyArtHotKeyStrokeColumnName; }
        }

        string IArtHotKeyFormShowArtHotKeyDomain.ArtHotKeySetNameColumnName
        {
            get { return ArtHotKeySetArtHotKeySetNameColumnName; }
        }

        string IArtHotKeyFormShowArtHotKeyDomain.ArtNameColumnName
        {
            get { return ArtArtNameColumnName; }
        }

        string IArtHotKeyFormShowArtHotKeyDomain.ArtCodeColumnName
        {
            get { return ArtArtCodeColumnName; }
        }

        string IArtHotKeyFormShowArtHotKeyDomain.PackNameColumnName
        {
            get { return PackPackNameColumnName; }
        }

        /// <summary>
        /// Soft-deletes one hot key. It reads the live row from the database, merges it into
        /// mainDataSet and sets DELFLAG to 1 there; this method writes nothing to the database. A
        /// missing or already deleted id returns after the first info message, with no error.
        /// </summary>
        void IArtHotKeyFormDeleteArtHotKeyDomain.Delete(int artHotKeyId)
        {
            message = String.Format("Delete({0})", artHotKeyId.ToString());
            Log.Write(message, Log.MessageType.Debug, this);

            DataTable dbTable = null;

            try
            {
                #region Check Event

                SendInfoEventToInterface(
                    DomainResourceManager.GetString(2500));

                // Example: id 42 gives "<id column> = 42 AND <delflag column> = 0", so an already
                // deleted hot key yields no rows.
                String condition = String.Format("{0} = {1} AND {2} = 0",
                                     ArtHotKeyArtHotKeyIdColumnName,
                                     artHotKeyId.ToString(),
                                     ArtHotKeyDelflagColumnName);

                dbTable = dbManager.GetDir(ArtHotKeyTableName, condition, "", "", false);

                if (dbTable.Rows.Count == 0)
                {
                    return;
                }

                #endregion

                #region Delete

                // Merging first puts the database row into mainDataSet, so FindByARTHOTKEYID finds
                // it even if the form never loaded it there. The null check covers a merge that
                // left no row with that id.
                mainDataSet.Merge(dbTable);
                dbTable.Clear();

                SendInfoEventToInterface(
                    DomainResourceManager.GetString(2501));

                MainDataSet.ARTHOTKEYRow artHotKeyRow  = mainDataSet.ARTHOTKEY.FindByARTHOTKEYID(artHotKeyId);
                if (artHotKeyRow != null)
                {
                    artHotKeyRow.DELFLAG = 1;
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
                if (dbTable != null)
                {
                    dbTable.Clear();
                }
            }
        }

        /// <summary>
        /// Builds one SELECT of the hot-key id, stroke and DELFLAG, plus the set name, the pack
        /// name and the article id, code and name. Its result replaces artHotKeyTable. The finished
        /// event is sent from finally, so the form hears it even when the query throws.
        /// </summary>
        private void LoadArtHotKeyData(int delflag)
        {
            message = String.Format("LoadArtHotKeyData({0})", delflag.ToString());
            Log.Write(message, Log.MessageType.Debug, this);

            try
            {
                SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);

                SendInfoEventToInterface(
                    DomainResourceManager.GetString(2502));

                StringBuilder strBuilder = new StringBuilder();

                strBuilder.AppendFormat("SELECT {0}.{1},{2}.{3},{4}.{5},{4}.{6},{7}.{8},{0}.{9},{4}.{10},{0}.{11} FROM {0} ",
                    ArtHotKeyTableName, ArtHotKeyArtHotKeyStrokeColumnName, 
                    ArtHotKeySetTableName, ArtHotKeySetArtHotKeySetNameColumnName,
                    ArtTableName, ArtArtCodeColumnName, ArtArtNameColumnName, 
                    PackTableName, PackPackNameColumnName, 
                    ArtHotKeyDelflagColumnName, ArtArtIdColumnName, ArtHotKeyArtHotKeyIdColumnName);

                // Each join tests the joined table's DELFLAG inside ON rather than in WHERE. A hot
                // key whose set, pack or article is deleted or missing therefore still appears,
                // with nulls in those columns, instead of being dropped.
                strBuilder.AppendFormat(" LEFT OUTER JOIN {0} ON {1}.{2} = {0}.{3} AND {0}.{4} = 0 ",
                    ArtHotKeySetTableName, 
                    ArtHotKeyTableName, ArtHotKeyArtHotKeySetIdColumnName, 
                    ArtHotKeySetArtHotKeySetIdColumnName, ArtHotKeySetDelflagColumnName);

                strBuilder.AppendFormat(" LEFT OUTER JOIN {0} ON {1}.{2} = {0}.{3} AND {0}.{4} = 0 ",
                    PackTableName, ArtHotKeyTableName, ArtHotKeyPackIdColumnName, 
                    PackPackIdColumnName, PackDelflagColumnName);

                // The article is joined through the pack table, so its columns are filled only
                // when the pack join found a live pack.
                strBuilder.AppendFormat(" LEFT OUTER JOIN {0} ON {1}.{2} = {0}.{3} AND {0}.{4} = 0 ",
                    ArtTableName, PackTableName, PackArtIdColumnName, ArtArtIdColumnName, ArtDelflagColumnName);

                // Only the hot key's own DELFLAG filters rows. For delflag 0 the clause reads
                // WHERE <hot-key table>.<delflag column> = 0.
                strBuilder.AppendFormat(" WHERE {0}.{1} = {2} ",
                    ArtHotKeyTableName, ArtHotKeyDelflagColumnName, delflag.ToString(),
                    ArtHotKeyArtHotKeyIdColumnName);

                artHotKeyTable = dbManager.GetDir(strBuilder.ToString());
                artHotKeyTable.TableName = ArtHotKeyTableName;
                // The key on the hot-key id is what lets UpdateSource call Rows.Find on this
                // table.
                artHotKeyTable.PrimaryKey = new DataColumn[] { artHotKeyTable.Columns[ArtHotKeyArtHotKeyIdColumnName] };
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

        /// <summary>
        /// Looks up a set by id with no DELFLAG filter, so a deleted set is still found and
        /// reported through Delflag, which is true when the column holds 1. RecordWasFound is false
        /// when no row comes back, and only the first row is read.
        /// </summary>
        private ArtHotKeySetInfo GetArtHotKeySetInfo(int artHotKeySetId)
        {
            message = String.Format("GetArtHotKeySetInfo({0})", artHotKeySetId.ToString());
            Log.Write(message, Log.MessageType.Debug, this);

            DataTable dbTable = null;

            try
            {
                String condition = String.Format("{0} = {1}",
                    ArtHotKeySetArtHotKeySetIdColumnName, artHotKeySetId.ToString());

                dbTable = dbManager.GetDir(ArtHotKeySetTableName, condition , "", "", false);

                ArtHotKeySetInfo result = new ArtHotKeySetInfo();

                if (dbTable == null || dbTable.Rows.Count == 0)
                {
                    result.RecordWasFound = false;

                }
                else
                {
                    DataRow row = dbTable.Rows[0];

                    result.RecordWasFound = true;

                    result.ArtHotKeySetId = (int)row[ArtHotKeySetArtHotKeySetIdColumnName];
                    result.ArtHotKeySetName = (string)row[ArtHotKeySetArtHotKeySetNameColumnName];

                    result.Delflag = ((short)row[ArtHotKeySetDelflagColumnName] == 1);
                }

                return result;
            }
            catch (Exception exc)
            {
                Log.Write(exc, this);
                throw;
            }
            finally 
            {
                if (dbTable != null)
                {
                    dbTable.Clear();
                }
            }
        }

        /// <summary>
        /// Same pattern for an article: the first row by id, any DELFLAG. The offer, short name and
        /// modifier group columns map DBNull to null. ArtName goes through ToString, so a null name
        /// becomes an empty string.
        /// </summary>
        private ArtInfo GetArtInfo(int artId)
        {
            message = String.Format("GetArtInfo({0})", artId.ToString());
            Log.Write(message, Log.MessageType.Debug, this);

            DataTable dbTable = null;
            ArtInfo result = new ArtInfo();

            try
            {
                String condition = String.Format("{0} = {1}", ArtArtIdColumnName, artId.ToString());
                dbTable = dbManager.GetDir(ArtTableName, condition, "", "", false);

                if (dbTable == null || dbTable.Rows.Count == 0)
                {
                    result.RecordWasFound = false;

                }
                else
                {
                    DataRow row = dbTable.Rows[0];

                    result.RecordWasFound = true;

                    result.ArtId = (int)row[ArtArtIdColumnName];
                    result.GrpId = (int)row[ArtGrpIdColumnName];

                    if (row.IsNull(ArtOfferIdColumnName))
                    {
                        result.OfferId = null;
                    }
                    else
                    {
                        result.OfferId = (int)row[ArtOfferIdColumnName];
                    }

                    result.TaxGrpId = (int)row[ArtTaxGrpIdColumnName];
                    result.ArtName = row[ArtArtNameColumnName].ToString();
                    
                    if (row.IsNull(ArtArtSNameColumnName))
                    {
                        result.ArtSName = null;
                    }
                    else
                    {
                        result.ArtSName = (string)row[ArtArtSNameColumnName];
                    }

                    if (row.IsNull(ArtModGrpIdColumnName))
                    {
                        result.ModGrpId = null;
                    }
                    else
                    {
                        result.ModGrpId = (int)row[ArtModGrpIdColumnName];
                    }

                    result.ArtCode  = (int)row[ArtArtCodeColumnName];
                    
                    result.Delflag = ((short)row[ArtDelflagColumnName] == 1);
                }

                return result;
            }
            catch (Exception exc)
            {
                Log.Write(exc, this);
                throw;
            }
            finally 
            {
                if (dbTable != null)
                {
                    dbTable.Clear();
                }
            }
        }

        /// <summary>
        /// Same pattern for a pack, but the flag is inverted: RecordWasNotFound is true when no row
        /// comes back. Barcode, tare, offer, property group and name may be null, and IsDefault and
        /// Delflag are true only when their short column equals 1.
        /// </summary>
        private PackInfo GetPackInfo(int packId)
        {
            message = String.Format("GetPackInfo({0})", packId.ToString());
            Log.Write(message, Log.MessageType.Debug, this);

            DataTable dbTable = null;
            PackInfo result = new PackInfo();

            try
            {
                String condition = String.Format("{0} = {1}", PackPackIdColumnName, packId.ToString());
                dbTable = dbManager.GetDir(PackTableName, condition, "", "", false);

                if (dbTable == null || dbTable.Rows.Count == 0)
                {
                    result.RecordWasNotFound = true;

                }
                else
                {
                    DataRow row = dbTable.Rows[0];

                    result.RecordWasNotFound = false;

                    result.PackId = (int)row[PackPackIdColumnName];
                    result.ArtId = (int)row[PackArtIdColumnName];

                    if (row.IsNull(PackBarcIdColumnName))
                    {
                        result.BarcId = null;
                    }
                    else
                    {
                        result.BarcId = (int)row[PackBarcIdColumnName];
                    }

                    if (row.IsNull(PackTareIdColumnName))
                    {
                        result.TareId = null;
                    }
                    else
                    {
                        result.TareId = (int)row[PackTareIdColumnName];
                    }

                    if (row.IsNull(PackOfferIdColumnName))
                    {
                        result.OfferId = null;
                    }
                    else
                    {
                        result.OfferId = (int)row[PackOfferIdColumnName];
                    }

                    result.UnitId = (int)row[PackUnitIdColumnName];

                    if (row.IsNull(PackPropertyGrpIdColumnName))
                    {
                        result.PropertyGrpId = null;
                    }
                    else
                    {
                        result.PropertyGrpId = (int)row[PackPropertyGrpIdColumnName];
                    }

                    if (row.IsNull(PackPackNameColumnName))
                    {
                        result.PackName = null;
                    }
                    else
                    {
                        result.PackName = (string)row[PackPackNameColumnName];
                    }

                    result.PackQuantity = (int)row[PackPackQuantColumnName];
                    result.QuanMask = (int)row[PackQuantMaskColumnName];
                    result.PackDType = (int)row[PackPackDTypeColumnName];
                    result.PackShelfLife = (int)row[PackPackShelfLifeColumnName];
                    
                    result.IsDefault = ((short)row[PackIsDefaultColumnName] == 1);
                    result.Delflag = ((short)row[PackDelflagColumnName] == 1);
                }

                return result;
            }
            catch (Exception exc)
            {
                Log.Write(exc, this);
                throw;
            }
            finally 
            {
                if (dbTable != null)
                {
                    dbTable.Clear();
                }
            }
        }

        /// <summary>
        /// DataTable.Clear removes the rows but keeps the columns and primary key, so UpdateSource
        /// can still use Rows.Find afterwards.
        /// </summary>
        public override void ClearSource ()
        {
            artHotKeyTable.Clear();
        }
        /// <summary>
        /// Empties the ARTHOTKEY table of mainDataSet, rows merged in by Delete included, so their
        /// pending DELFLAG changes go with them.
        /// </summary>
        public override void ClearUsedMainDataSetTables()
        {
            mainDataSet.ARTHOTKEY.Clear();
        }
    }
}
