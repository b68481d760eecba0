/*
 * Loads a single hall into the shared mainDataSet, copies it into a HallInfo for editing, and
 * applies the edited values back onto the HALL rows. LoadRecordIntoDataSet must run before Modify
 * or Restore, because both look the row up in mainDataSet and do nothing when it is absent. Add
 * instead creates a new row with an id chosen by the caller, and GetLatestHallId passes a query to
 * DBManager for that purpose. All edits stay in mainDataSet.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    using System;
    using QuaneRen.Globals;
    using QuaneRen.MP2003.Globals.UserPermission;
    using System.Data;

    /// <summary>
    /// Serves as both its show interface and its update interface; the explicit properties return
    /// this.
    /// </summary>
    internal class UpdateHallFormHallChildDomain : ChildBaseDamain, IUpdateHallFormShowHallDomain, IUpdateHallFormUpdateHallDomain, IUpdateHallFormHallDomain
    {
        private DBManager dbManager;
        /// <summary>
        /// Snapshot of the last loaded hall. It is null until a load finds the record, and null
        /// again after ClearSource.
        /// </summary>
        private HallInfo hallInfo;

        public UpdateHallFormHallChildDomain(DBManager dbManager, MainDataSet mainDataSet)
            : base(mainDataSet)
        {
            this.dbManager = dbManager;
            this.hallInfo = null;
        }

        #region Члены IUpdateHallFormHallDomain

        IUpdateHallFormShowHallDomain IUpdateHallFormHallDomain.IShowDomain
        {
            get { return this; }
        }

        IUpdateHallFormUpdateHallDomain IUpdateHallFormHallDomain.IUpdateDomain
        {
            get { return this; }
        }
        #endregion

        #region Члены IUpdateHallFormShowHallDomain

        /// <summary>
        /// Loads the hall whatever its delete flag, so deleted halls can also be opened and
        /// restored. When no row is found, hallInfo keeps its previous value.
        /// </summary>
        void IUpdateHallFormShowHallDomain.LoadRecordIntoDataSet(int hallId)
        {
            string methodParameterInfo = string.Format("LoadRecordIntoDataSet({0})",
                hallId.ToString());
            Log.Write(methodParameterInfo, Log.MessageType.FunctionStart, this);
            DataTable table = null;
            try
            {
                SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
                SendInfoEventToInterface(DomainResourceManager.GetString(DomainResourceId.LoadingHallRecord));

                string whereClause = string.Format("{0} = {1}",
                    this.HallHallIdColumnName, hallId.ToString());
                table = this.dbManager.GetDir(this.HallTableName, whereClause, "", "", false);
                if (table != null && table.Rows.Count != 0)
                {
                    // Merge puts the row into mainDataSet.HALL by primary key, so FindByHALLID
                    // below finds it, and later Modify or Restore calls edit that same row.
                    this.mainDataSet.Merge(table);
                    MainDataSet.HALLRow row = this.mainDataSet.HALL.FindByHALLID(hallId);
                    this.hallInfo = new HallInfo();
                    this.hallInfo.HallId = row.HALLID;
                    this.hallInfo.SareaId = row.SAREAID;
                    this.hallInfo.HallName = row.HALLNAME;
                    // Database nulls become null references or empty Nullable values, matching how
                    // Add and Modify turn them back into nulls.
                    this.hallInfo.HallPicture = (row.IsHALLPICTURENull()) ? null : row.HALLPICTURE;
                    this.hallInfo.HallMiniPicture = (row.IsHALLMINIPICTURENull()) ? null : row.HALLMINIPICTURE;
                    this.hallInfo.HallSortKey = (row.IsHALLSORTKEYNull()) ? new Nullable<int>() : row.HALLSORTKEY;
                    this.hallInfo.HallFastKey = (row.IsHALLFASTKEYNull()) ? null : row.HALLFASTKEY;
                    this.hallInfo.PrnSchemeId = (row.IsPRNSCHEMEIDNull()) ? new Nullable<int>() : row.PRNSCHEMEID;
                    // Only flag value 1 means deleted; 0 or any other value gives false.
                    this.hallInfo.Delflag = row.DELFLAG == 1 ? true : false;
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
                // Only the local reference is dropped; the merged rows remain in mainDataSet.
                table = null;
            }
        }

        HallInfo IUpdateHallFormShowHallDomain.Source
        {
            get
            {
                return this.hallInfo;
            }
        }
        #endregion

        #region Члены IUpdateHallFormUpdateHallDomain

        /// <summary>
        /// Adds a new HALL row built from hallInfo. The caller supplies HallId, and a key already
        /// present in mainDataSet.HALL makes AddHALLRow throw a ConstraintException.
        /// </summary>
        void IUpdateHallFormUpdateHallDomain.Add(HallInfo hallInfo)
        {
            Log.Write("Add(HallInfo)", Log.MessageType.FunctionStart, this);
            try
            {
                SendInfoEventToInterface(DomainResourceManager.GetString(DomainResourceId.AddingHallRecord));
                MainDataSet.HALLRow row = this.mainDataSet.HALL.NewHALLRow();
                row.HALLID = hallInfo.HallId;
                row.SAREAID = hallInfo.SareaId;
                row.HALLNAME = hallInfo.HallName;
                // Each optional field is written as a database null when hallInfo holds null. For
                // example, a HallSortKey without a value sets HALLSORTKEY to null.
                if (hallInfo.HallPicture == null)
                    row.SetHALLPICTURENull();
                else
                    row.HALLPICTURE = hallInfo.HallPicture;
                if (hallInfo.HallMiniPicture == null)
                    row.SetHALLMINIPICTURENull();
                else
                    row.HALLMINIPICTURE = hallInfo.HallMiniPicture;
                if (!hallInfo.HallSortKey.HasValue)
                    row.SetHALLSORTKEYNull();
                else
                    row.HALLSORTKEY = hallInfo.HallSortKey.Value;
                if (hallInfo.HallFastKey == null)
                    row.SetHALLFASTKEYNull();
                else
                    row.HALLFASTKEY = hallInfo.HallFastKey;
                if (!hallInfo.PrnSchemeId.HasValue)
                    row.SetPRNSCHEMEIDNull();
                else
                    row.PRNSCHEMEID = hallInfo.PrnSchemeId.Value;
                // Delflag true stores 1 and false stores 0; UPDATENUM starts at 0 for a new row.
                row.DELFLAG = hallInfo.Delflag == true ? (short)1 : (short)0;
                row.UPDATENUM = 0;
                this.mainDataSet.HALL.AddHALLRow(row);
            }
            catch (Exception exc)
            {
                Log.Write(exc, this);
                throw;
            }
        }

        /// <summary>
        /// Copies hallInfo onto the loaded row. If the hall was never loaded into mainDataSet,
        /// nothing changes and no error is raised. DELFLAG and UPDATENUM are left as they are.
        /// </summary>
        void IUpdateHallFormUpdateHallDomain.Modify(HallInfo hallInfo)
        {
            Log.Write("Modify(HallInfo)", Log.MessageType.FunctionStart, this);
            try
            {
                SendInfoEventToInterface(DomainResourceManager.GetString(DomainResourceId.ModifyingHallRecord));
                MainDataSet.HALLRow row = this.mainDataSet.HALL.FindByHALLID(hallInfo.HallId);
                if (row != null)
                {
                    row.SAREAID = hallInfo.SareaId;
                    row.HALLNAME = hallInfo.HallName;
                    if (hallInfo.HallPicture == null)
                        row.SetHALLPICTURENull();
                    else
                        row.HALLPICTURE = hallInfo.HallPicture;
                    if (hallInfo.HallMiniPicture == null)
                        row.SetHALLMINIPICTURENull();
                    else
                        row.HALLMINIPICTURE = hallInfo.HallMiniPicture;
                    if (!hallInfo.HallSortKey.HasValue)
                        row.SetHALLSORTKEYNull();
                    else
                        row.HALLSORTKEY = hallInfo.HallSortKey.Value;
                    if (hallInfo.HallFastKey == null)
                        row.SetHALLFASTKEYNull();
                    else
                        row.HALLFASTKEY = hallInfo.HallFastKey;
                    if (!hallInfo.PrnSchemeId.HasValue)
                        row.SetPRNSCHEMEIDNull();
                    else
                        row.PRNSCHEMEID = hallInfo.PrnSchemeId.Value;
                }
            }
            catch (Exception exc)
            {
                Log.Write(exc, this);
                throw;
            }
        }

        /// <summary>
        /// Works like Modify, but also sets DELFLAG to 0, which turns a deleted hall back into a
        /// live one.
        /// </summary>
        void IUpdateHallFormUpdateHallDomain.Restore(HallInfo hallInfo)
        {
            Log.Write("Restore(HallInfo)", Log.MessageType.FunctionStart, this);
            try
            {
                SendInfoEventToInterface(DomainResourceManager.GetString(DomainResourceId.RestoringHallRecord));
                MainDataSet.HALLRow row = this.mainDataSet.HALL.FindByHALLID(hallInfo.HallId);
                if (row != null)
                {
                    row.SAREAID = hallInfo.SareaId;
                    row.HALLNAME = hallInfo.HallName;
                    if (hallInfo.HallPicture == null)
                        row.SetHALLPICTURENull();
                    else
                        row.HALLPICTURE = hallInfo.HallPicture;
                    if (hallInfo.HallMiniPicture == null)
                        row.SetHALLMINIPICTURENull();
                    else
                        row.HALLMINIPICTURE = hallInfo.HallMiniPicture;
                    if (!hallInfo.HallSortKey.HasValue)
                        row.SetHALLSORTKEYNull();
                    else
                        row.HALLSORTKEY = hallInfo.HallSortKey.Value;
                    if (hallInfo.HallFastKey == null)
                        row.SetHALLFASTKEYNull();
                    else
                        row.HALLFASTKEY = hallInfo.HallFastKey;
                    if (!hallInfo.PrnSchemeId.HasValue)
                        row.SetPRNSCHEMEIDNull();
                    else
                        row.PRNSCHEMEID = hallInfo.PrnSchemeId.Value;
                    row.DELFLAG = 0;
                }
            }
            catch (Exception exc)
            {
                Log.Write(exc, this);
                throw;
            }
        }

        /// <summary>
        /// Passes the hall table name and the hall id column name to DBManager and returns its
        /// result unchanged.
        /// </summary>
        int IUpdateHallFormUpdateHallDomain.GetLatestHallId()
        {
            return this.dbManager.GetLatestPrimatyKey(this.HallTableName, this.HallHallIdColumnName);
        }
        #endregion

        /// <summary>
        /// Drops the snapshot only; the row stays in mainDataSet until ClearUsedMainDataSetTables
        /// runs.
        /// </summary>
        public override void ClearSource()
        {
            this.hallInfo = null;
        }

        /// <summary>
        /// Only HALL is cleared, the single mainDataSet table this class merges into.
        /// </summary>
        public override void ClearUsedMainDataSetTables()
        {
            this.mainDataSet.HALL.Clear();
        }
    }
}
