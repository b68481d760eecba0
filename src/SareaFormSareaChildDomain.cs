/*
 * Backs a form that lists sarea records. It loads them with each record's firm name into a local
 * view table, keeps that view in step with changes made in a shared modification data set, and
 * soft-deletes a sarea together with its dependent rows. One object serves all three interfaces,
 * so the view table, the firm lookup and the main data set are shared between the show and delete
 * sides. LoadNotDeletedData has to run before UpdateSource, because UpdateSource finds rows by the
 * key LoadSareaTable sets and reads firm names from the table LoadFirmTable fills. Delete pulls
 * rows into the main data set and flags them, and ClearUsedMainDataSetTables empties those tables
 * again.
 */
using System;
using System.Data;
using System.Windows.Forms;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals.UserPermission;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class SareaFormSareaChildDomain : ChildBaseDamain, ISareaFormSareaDomain,
		ISareaFormShowSareaDomain, ISareaFormDeleteSareaDomain
	{
        #region private fields

		private DBManager dbManager;
		/// <summary>
		/// View table handed to the form through Source; LoadSareaTable replaces this instance and
		/// keys it on the sarea id column.
		/// </summary>
		private DataTable sareaTable;
        /// <summary>
        /// Non-deleted firms, used only to look up a firm name by firm id when UpdateSource adds or
        /// edits a row.
        /// </summary>
        private DataTable firmTable;

	    /// <summary>
	    /// Scratch buffer for log text.
	    /// </summary>
	    private string message;
        /// <summary>
        /// Built from the current user's rights for the Sarea object and exposed through
        /// IPermissions.
        /// </summary>
        private Permissions permissions;
        /// <summary>
        /// Shown as the firm name when the firm is deleted or not found in firmTable;
        /// LoadSareaTable also writes it into the SQL as a literal.
        /// </summary>
        private string SymbolNotExitFirm;

        #endregion

        #region public constructor
        
        /// <summary>
        /// Both tables start empty and named; no database work happens until a Load method is
        /// called.
        /// </summary>
        public SareaFormSareaChildDomain(DBManager dbManager, MainDataSet mainDataSet,
            ICurrentSAUserPermissionsDomain userPermissions) : base(mainDataSet)
		{
			this.dbManager = dbManager;

            this.permissions = new Permissions(userPermissions, PermissionObject.Sarea);
            
            this.sareaTable = new DataTable(SareaTableName);
            this.firmTable = new DataTable(FirmTableName);

            this.SymbolNotExitFirm = "?";
		}
        
        #endregion

        #region ISareaFormSareaDomain Members

        /// <summary>
        /// IShow and IDelete return this same object, so both sides share the tables and data set
        /// held here.
        /// </summary>
        ISareaFormShowSareaDomain ISareaFormSareaDomain.IShow
        {
            get{return this;}
        }

        ISareaFormDeleteSareaDomain ISareaFormSareaDomain.IDelete
        {
            get{return this;}
        }

        IPermissions ISareaFormSareaDomain.IPermissions
        {
            get{return this.permissions;}
        }
        
        #endregion

        #region ISareaFormShowSareaDomain Members

        /// <summary>
        /// Fills the view with sareas whose DELFLAG is 0 and refreshes the firm lookup that
        /// UpdateSource reads.
        /// </summary>
        void ISareaFormShowSareaDomain.LoadNotDeletedData()
        {
            Log.Write("LoadNotDeletedData()", Log.MessageType.Domain, this);
            
            this.LoadSareaTable(0);
            this.LoadFirmTable();
        }

        /// <summary>
        /// Fills the view with sareas whose DELFLAG is 1; the firm lookup is not reloaded and keeps
        /// whatever LoadFirmTable last put in it.
        /// </summary>
        void ISareaFormShowSareaDomain.LoadDeletedData()
        {
            Log.Write("LoadDeletedData()", Log.MessageType.Domain, this);
            
            this.LoadSareaTable(1);
        }

        /// <summary>
        /// Replays pending changes of the shared SAREA table onto the view, so the grid reflects
        /// edits without a reload. Returns true when at least one added or modified row was
        /// applied; deleted and unchanged rows are skipped.
        /// </summary>
        bool ISareaFormShowSareaDomain.UpdateSource()
        {
            Log.Write("UpdateSource()", Log.MessageType.Domain, this);

            try
            {
                bool result = false;

                // Changes are taken from the ModificationManager singleton's data set, not from
                // mainDataSet, so only edits made there show up here.
                MainDataSet.SAREADataTable changesSareaTable =
                    (MainDataSet.SAREADataTable)ModificationManager.GetInstance().DataSet.SAREA.GetChanges();

                // With no pending changes there is nothing to replay, and the view is left
                // untouched.
                if(changesSareaTable == null || changesSareaTable.Rows.Count == 0)
                {
                    return result;
                }
                
                foreach(MainDataSet.SAREARow dataRow in changesSareaTable.Rows)
                {
                    switch(dataRow.RowState)
                    {
                        case DataRowState.Added:
                            DataRow newSareaRow = this.sareaTable.NewRow();
                            newSareaRow[SareaSareaIdColumnName] = dataRow.SAREAID;
                            newSareaRow[SareaSareaNameColumnName] = dataRow.SAREANAME;
                            newSareaRow[SareaFirmIdColumnName] = dataRow.FIRMID;

                            // The firm name is copied from the lookup. When the firm is missing,
                            // the placeholder is shown instead, which matches what LoadSareaTable
                            // gives for deleted firms.
                            DataRow firmRow = this.firmTable.Rows.Find(new object[]{dataRow.FIRMID});

                            if(firmRow == null)
                            {
                                newSareaRow[FirmFirmNameColumnName] = this.SymbolNotExitFirm;
                            }
                            else
                            {
                                newSareaRow[FirmFirmNameColumnName] = Convert.ToString(
                                    firmRow[FirmFirmNameColumnName]);
                            }

                            this.sareaTable.Rows.Add(newSareaRow);

                            result = true;
                            break;
                        case DataRowState.Modified:
                            // Comparing the original and current DELFLAG tells a plain edit apart
                            // from a delete or restore.
                            short dataRowOriginalDelFlag = (short)dataRow[SareaDelflagColumnName, DataRowVersion.Original];
                            short dataRowCurrentDelFlag = dataRow.DELFLAG;

                            // Find works because LoadSareaTable made the sarea id the primary key;
                            // a row not in the view yields null and is ignored.
                            DataRow dataRowForModification = this.sareaTable.Rows.Find(dataRow.SAREAID);

                            // Only a row that was live and is still live gets its name and firm
                            // refreshed. Every other case takes the row out of the view, because
                            // it no longer belongs to the list shown: 0 to 1 (deleted), 1 to 0
                            // (restored from the deleted view), or 1 to 1.
                            if(dataRowOriginalDelFlag == 0 && dataRowCurrentDelFlag == 0)
                            {
                                if(dataRowForModification != null)
                                {
                                    dataRowForModification[SareaSareaNameColumnName] = dataRow.SAREANAME;
                                    dataRowForModification[SareaFirmIdColumnName] = dataRow.FIRMID;

                                    DataRow fRow = this.firmTable.Rows.Find(new object[]{dataRow.FIRMID});

                                    if(fRow == null)
                                    {
                                        dataRowForModification[FirmFirmNameColumnName] = this.SymbolNotExitFirm;
                                    }
                                    else
                                    {
                                        dataRowForModification[FirmFirmNameColumnName] = Convert.ToString(
                                            fRow[FirmFirmNameColumnName]);
                                    }
                                }
                            }
                            else
                            {
                                if(dataRowForModification != null)
                                {
                                    dataRowForModification.Delete();
                                }
                            }
                            // Any modified row counts as applied, even one that was not in the
                            // view.
                            result = true;
                            break;
                        default:
                            break;
                    }
                }

                // Accepting makes deleted rows vanish and resets row states, so the view carries
                // no pending changes of its own.
                if(result)
                {
                    this.sareaTable.AcceptChanges();
                }

                return result;
            }
            catch(Exception exception)
            {
                Log.Write(exception, this);
                throw;
            }
        }

        /// <summary>
        /// Returns the current instance; each load replaces it, so callers need to read Source
        /// again after loading.
        /// </summary>
        DataTable ISareaFormShowSareaDomain.Source
        {
            get{return this.sareaTable;}
        }

        /// <summary>
        /// Column names are exposed so the form can bind to the view without knowing the constants.
        /// </summary>
        string ISareaFormShowSareaDomain.SareaIdColumnName
        {
            get{return SareaSareaIdColumnName;}
        }

        string ISareaFormShowSareaDomain.SareaNameColumnName
        {
            get{return SareaSareaNameColumnName;}
        }

        string ISareaFormShowSareaDomain.FirmIdColumnName
        {
            get{return SareaFirmIdColumnName;}
        }

        string ISareaFormShowSareaDomain.FirmNameColumnName
        {
            get{return FirmFirmNameColumnName;}
        }

        #endregion

        #region ISareaFormDeleteSareaDomain Members

        /// <summary>
        /// Soft-deletes sarea sareId. It copies that sarea and every non-deleted dependent row from
        /// the database into mainDataSet, then sets DELFLAG to 1 on them. Nothing is removed; the
        /// rows stay in mainDataSet as modified.
        /// </summary>
        void ISareaFormDeleteSareaDomain.Delete(int sareId)
		{
            this.message = string.Format("Delete({0})",
                sareId.ToString());
			Log.Write(this.message, Log.MessageType.Domain, this);

            DataTable temp = null;

			try
			{
                // Progress text goes to the interface before loading and again before flagging.
                this.SendInfoEventToInterface(DomainResourceManager.GetString(1051));

                string filter = string.Format("{0} = {1}", SareaSareaIdColumnName, sareId.ToString());
				// The sarea row itself is merged only when found, while the dependent tables below
				// are merged even when empty.
				temp = dbManager.GetDir(SareaTableName, filter , string.Empty, string.Empty , false);
				if(temp!=null && temp.Rows.Count!=0)
				{
                    this.mainDataSet.Merge(temp);
				}
				temp.Clear();

                // Each dependent table is filtered by the sarea id and DELFLAG 0, so rows already
                // deleted are not fetched.
                filter = string.Format("{0} = {1} AND {2} = 0",
                    SareaPrcSareaIdColumnName, sareId.ToString(),
                    SareaPrcDelflagColumnName);
				temp = dbManager.GetDir(SareaPrcTableName, filter ,string.Empty, string.Empty, false);
                this.mainDataSet.Merge(temp);
				temp.Clear();

                filter = string.Format("{0} = {1} AND {2} = 0",
                    SareaOfferSareaIdColumnName, sareId.ToString(),
                    SareaOfferDelflagColumnName);
				temp = dbManager.GetDir(SareaOfferTableName, filter ,string.Empty, string.Empty, false);
                this.mainDataSet.Merge(temp);
				temp.Clear();

                filter = string.Format("{0} = {1} AND {2} = 0",
                    SareaCashierSareaIdColumnName, sareId.ToString(),
                    SareaCashierDelflagColumnName);
				temp = dbManager.GetDir(SareaCashierTableName, filter ,string.Empty, string.Empty, false);
                this.mainDataSet.Merge(temp);
				temp.Clear();

                filter = string.Format("{0} = {1} AND {2} = 0",
                    SareaClntGrpSareaIdColumnName, sareId.ToString(),
                    SareaClntGrpDelflagColumnName);
				temp = dbManager.GetDir(SareaClntGrpTableName, filter ,string.Empty, string.Empty, false);
                this.mainDataSet.Merge(temp);
				temp.Clear();

                filter = string.Format("{0} = {1} AND {2} = 0",
                    SDeptSareaIdColumnName, sareId.ToString(),
                    SDeptDelflagColumnName);
				temp = dbManager.GetDir(SDeptTableName, filter ,string.Empty, string.Empty, false);
                this.mainDataSet.Merge(temp);
				temp.Clear();

                // Article links sit two levels away. The subquery picks the ids of this sarea's
                // live departments, and the outer query picks their live ARTSDEPT rows.
                string selectCommand = string.Format(
                    "SELECT * FROM {0} WHERE {0}.{1} = 0 AND {0}.{2} IN( " +
                    "SELECT {3}.{4} FROM {3} WHERE {3}.{5} = {6} AND {3}.{7} = 0)",
                    ArtSDeptTableName, ArtSDeptDelflagColumnName,
                    ArtSDeptSDeptIdColumnName,
                    SDeptTableName, ArtSDeptSDeptIdColumnName, SDeptSareaIdColumnName,
                    sareId.ToString(), SDeptDelflagColumnName);

                temp = dbManager.GetDir(selectCommand);
                // A raw query result does not carry the target table name; renaming it makes Merge
                // fill ARTSDEPT in mainDataSet instead of adding a new table.
                temp.TableName = ArtSDeptTableName;
                this.mainDataSet.Merge(temp);
                temp.Clear();

                filter = string.Format("{0} = {1} AND {2} = 0",
                    ExtGrpSareaIdColumnName, sareId.ToString(),
                    ExtGrpDelflagColumnName);
                temp = dbManager.GetDir(ExtGrpTableName, filter, string.Empty, string.Empty, false);
                this.mainDataSet.Merge(temp);
                temp.Clear();

                selectCommand = string.Format(
                    "SELECT * FROM {0} WHERE {0}.{1} = 0 AND {0}.{2} IN( " +
                    "SELECT {3}.{4} FROM {3} WHERE {3}.{5} = {6} AND {3}.{7} = 0)",
                    ArtExtGrpTableName, ArtExtGrpDelflagColumnName,
                    ArtExtGrpExtGrpIdColumnName,
                    ExtGrpTableName, ExtGrpExtGrpIdColumnName, ExtGrpSareaIdColumnName,
                    sareId.ToString(), ExtGrpDelflagColumnName);

                temp = dbManager.GetDir(selectCommand);
                temp.TableName = ArtExtGrpTableName;
                this.mainDataSet.Merge(temp);
                temp.Clear();

                filter = string.Format("{0} = {1} AND {2} = 0",
                    SareaTxtBinSareaIdColumnName, sareId.ToString(),
                    SareaTxtBinDelflagColumnName);
                temp = dbManager.GetDir(SareaTxtBinTableName, filter, string.Empty, string.Empty, false);
                this.mainDataSet.Merge(temp);
                temp.Clear();

                filter = string.Format("{0} = {1} AND {2} = 0",
                    HallSareaIdColumnName, sareId.ToString(),
                    HallDelflagColumnName);
                temp = dbManager.GetDir(HallTableName, filter, string.Empty, string.Empty, false);
                this.mainDataSet.Merge(temp);
                temp.Clear();

                // Places are reached through this sarea's live halls, with the same subquery
                // pattern as above.
                selectCommand = string.Format(
                    "SELECT * FROM {0} WHERE {0}.{1} = 0 AND {0}.{2} IN( " +
                    "SELECT {3}.{4} FROM {3} WHERE {3}.{5} = {6} AND {3}.{7} = 0)",
                    PlaceTableName, PlaceDelflagColumnName,
                    PlaceHallIdColumnName,
                    HallTableName, HallHallIdColumnName, HallSareaIdColumnName,
                    sareId.ToString(), HallDelflagColumnName);

                temp = dbManager.GetDir(selectCommand);
                temp.TableName = PlaceTableName;
                this.mainDataSet.Merge(temp);
                temp.Clear();

                this.SendInfoEventToInterface(DomainResourceManager.GetString(1052));

				// Every row present in these tables is flagged, not only the rows merged above, so
				// rows left over from an earlier load would be flagged too;
				// ClearUsedMainDataSetTables empties these tables.
				foreach(MainDataSet.SAREARow proverRow in this.mainDataSet.SAREA)
				{
					proverRow.DELFLAG = 1;
				}

                foreach (MainDataSet.SAREAPRCRow proverRow in this.mainDataSet.SAREAPRC)
                {
                    proverRow.DELFLAG = 1;
                }

                foreach (MainDataSet.SAREAOFFERRow proverRow in this.mainDataSet.SAREAOFFER)
                {
                    proverRow.DELFLAG = 1;
                }

                foreach (MainDataSet.SAREACASHIERRow proverRow in this.mainDataSet.SAREACASHIER)
                {
                    proverRow.DELFLAG = 1;
                }

                foreach (MainDataSet.SAREACLNTGRPRow proverRow in this.mainDataSet.SAREACLNTGRP)
                {
                    proverRow.DELFLAG = 1;
                }

                foreach (MainDataSet.SDEPTRow proverRow in this.mainDataSet.SDEPT)
                {
                    proverRow.DELFLAG = 1;
                }

                foreach (MainDataSet.EXTGRPRow proverRow in this.mainDataSet.EXTGRP)
                {
                    proverRow.DELFLAG = 1;
                }

                foreach (MainDataSet.ARTEXTGRPRow proverRow in this.mainDataSet.ARTEXTGRP)
                {
                    proverRow.DELFLAG = 1;
                }

                foreach (MainDataSet.SAREATXTBINRow proverRow in this.mainDataSet.SAREATXTBIN)
                {
                    proverRow.DELFLAG = 1;
                }

                foreach (MainDataSet.ARTSDEPTRow proverRow in this.mainDataSet.ARTSDEPT)
                {
                    proverRow.DELFLAG = 1;
                }

                foreach (MainDataSet.PLACERow proverRow in this.mainDataSet.PLACE)
                {
                    proverRow.DELFLAG = 1;
                }

                foreach (MainDataSet.HALLRow proverRow in this.mainDataSet.HALL)
				{
					proverRow.DELFLAG = 1;
				}
			}
			catch(Exception exception)
			{
				Log.Write(exception, this);
				throw;
			}
            finally
            {
                if(temp != null)
                {
                    temp.Clear();
                }
            }
        }
        
        #endregion

        #region public methods

		/// <summary>
		/// Empties the view and the firm lookup without replacing their instances.
		/// </summary>
		public override void ClearSource()
		{
			this.sareaTable.Clear();
            this.firmTable.Clear();
        }

		/// <summary>
		/// Empties every mainDataSet table that Delete fills, plus the PRNGRP, PRNPRNGRP and
		/// ARTPRNGRP tables.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.SDEPT.Clear();
			this.mainDataSet.SAREA.Clear();
            this.mainDataSet.SAREAPRC.Clear();
			this.mainDataSet.SAREAOFFER.Clear();
			this.mainDataSet.SAREACASHIER.Clear();
			this.mainDataSet.SAREACLNTGRP.Clear();
			this.mainDataSet.PRNGRP.Clear();
			this.mainDataSet.PRNPRNGRP.Clear();
			this.mainDataSet.ARTPRNGRP.Clear();
            this.mainDataSet.EXTGRP.Clear();
            this.mainDataSet.ARTEXTGRP.Clear();
			this.mainDataSet.SAREATXTBIN.Clear();
			this.mainDataSet.ARTSDEPT.Clear();
            this.mainDataSet.HALL.Clear();
            this.mainDataSet.PLACE.Clear();
		}

        #endregion

        #region private methods

        /// <summary>
        /// Loads sareas whose DELFLAG equals delflag (0 live, 1 deleted) into a new view table
        /// holding id, name, firm id and firm name.
        /// </summary>
        private void LoadSareaTable(int delflag)
        {
            this.message = string.Format("LoadSareaTable({0})",
                delflag.ToString());
            Log.Write(this.message, Log.MessageType.Domain, this);

            try
            {
                this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
                this.SendInfoEventToInterface(DomainResourceManager.GetString(1050));
                
                // The first branch of the UNION keeps sareas whose firm is live and takes the real
                // firm name.
                string selectCommand =
                    string.Format("SELECT {0},{1},{2}.{3},{4}.{5} FROM {2} ",
                    SareaSareaIdColumnName, SareaSareaNameColumnName,
                    SareaTableName,
                    SareaFirmIdColumnName, FirmTableName, FirmFirmNameColumnName);

                selectCommand += string.Format("LEFT OUTER JOIN {0} ON {1}.{2} = {3}.{4} ",
                    FirmTableName,
                    SareaTableName, SareaFirmIdColumnName, FirmTableName, FirmFirmIdColumnName);

                selectCommand += string.Format("WHERE {1}.{2} = 0 AND {0}.{3} = {4} ",
                    SareaTableName,
                    FirmTableName, FirmDelflagColumnName, 
                    SareaDelflagColumnName, delflag.ToString());

                selectCommand += "UNION ";

                // The second branch keeps sareas whose firm has DELFLAG 1 and puts the placeholder
                // literal in place of the name. For example, with delflag 0 a live sarea whose
                // firm has DELFLAG 1 comes out with firm name '?'. A sarea whose firm id matches
                // no firm row gets NULL for the firm flag, meets neither branch, and is not
                // loaded.
                selectCommand += string.Format("SELECT {0},{1},{2}.{3},'{4}' FROM {2} ",
                    SareaSareaIdColumnName, SareaSareaNameColumnName,
                    SareaTableName,
                    SareaFirmIdColumnName, SymbolNotExitFirm);

                selectCommand += string.Format("LEFT OUTER JOIN {0} ON {1}.{2} = {3}.{4} ",
                    FirmTableName,
                    SareaTableName, SareaFirmIdColumnName, FirmTableName, FirmFirmIdColumnName);

                selectCommand += string.Format("WHERE {1}.{2} = 1 AND {0}.{3} = {4} ",
                    SareaTableName,
                    FirmTableName, FirmDelflagColumnName,
                    SareaDelflagColumnName, delflag.ToString());

                // The old instance is emptied before it is replaced, so anyone still holding it
                // sees no rows.
                this.sareaTable.Clear();

                this.sareaTable = dbManager.GetDir(selectCommand);

                this.sareaTable.TableName = SareaTableName;

                // Columns are made writable so that UpdateSource can assign name, firm id and firm
                // name.
                foreach(DataColumn dataColumn in this.sareaTable.Columns)
                {
                    dataColumn.ReadOnly = false;
                }

                // This key is what lets UpdateSource call Rows.Find with a SAREAID.
                this.sareaTable.PrimaryKey = new DataColumn[]{this.sareaTable.Columns[SareaSareaIdColumnName]};

            }
            catch(Exception exception)
            {
                Log.Write(exception, this);
                throw;
            }
            finally
            {
                // Sent in finally, so a started event is always followed by a finished one, even
                // when loading fails.
                this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
            }
        }

        /// <summary>
        /// Reloads all firms with DELFLAG 0 into a new instance that UpdateSource uses for name
        /// lookups.
        /// </summary>
        private void LoadFirmTable()
        {
            Log.Write("LoadFirmTable()", Log.MessageType.Domain, this);

            try
            {
                this.SendInfoEventToInterface(DomainResourceManager.GetString(1053));

                string filter = string.Format("{0} = 0 ",
                    FirmDelflagColumnName);

                this.firmTable.Clear();

                this.firmTable = this.dbManager.GetDir(FirmTableName, filter, string.Empty, string.Empty, false);


            }
            catch(Exception exception)
            {
                Log.Write(exception, this);
                throw;
            }
        }

        #endregion
    }
}
