/*
 * Child domain for the SareaPrc rows of one Sarea, each keyed by a sarea id and a PrcLevel id,
 * with one object serving all four interfaces. LoadDataIntoDataSet fetches the rows of one sarea
 * and merges them into MainDataSet.SAREAPRC. It keeps in its own table only the rows not marked
 * deleted, and Source hands that table to the form. Add and Delete change only
 * MainDataSet.SAREAPRC: Add creates or revives a pair, and Delete drops a new pair or marks a
 * stored one deleted.
 */
using System;
using System.Data;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain {
    ////////////////////////////////////////////////////////////////////////////
    // internal class UpdateSareaFormSareaPrcChildDomain : ChildBaseDamain,
    //  IUpdateSareaFormSareaPrcDomain, IUpdateSareaFormShowSareaPrcDomain,
    //  IUpdateSareaFormAddSareaPrcDomain, IUpdateSareaFormDeleteSareaPrcDomain
    ////////////////////////////////////////////////////////////////////////////
    internal class UpdateSareaFormSareaPrcChildDomain : ChildBaseDamain,
        IUpdateSareaFormSareaPrcDomain, IUpdateSareaFormShowSareaPrcDomain,
        IUpdateSareaFormAddSareaPrcDomain, IUpdateSareaFormDeleteSareaPrcDomain {
        private DBManager dbManager;
        /// <summary>
        /// Local table of the loaded rows; the constructor names it so that Source is not null
        /// before the first load.
        /// </summary>
        private DataTable sareaPrcTable;

        public UpdateSareaFormSareaPrcChildDomain(DBManager dbManager, MainDataSet mainDataSet)
            : base(mainDataSet) {
            this.dbManager = dbManager;
            sareaPrcTable = new DataTable(SareaPrcTableName);
        }

        #region IUpdateSareaFormSareaPrcDomain
        IUpdateSareaFormShowSareaPrcDomain IUpdateSareaFormSareaPrcDomain.IShowDomain {
            get {
                return this;
            }
        }

        IUpdateSareaFormAddSareaPrcDomain IUpdateSareaFormSareaPrcDomain.IAddDomain {
            get {
                return this;
            }
        }

        IUpdateSareaFormDeleteSareaPrcDomain IUpdateSareaFormSareaPrcDomain.IDeleteDomain {
            get {
                return this;
            }
        }
        #endregion

        #region IUpdateSareaFormShowSareaPrcDomain
        void IUpdateSareaFormShowSareaPrcDomain.LoadDataIntoDataSet(int sareaId) {
            Log.Write(String.Format("LoadDataIntoDataSet({0})", sareaId.ToString()), Log.MessageType.Debug, this);

            try {
                SendDBEventToInterface(EventEnum.UpdatingWasStarted);
                SendInfoEventToInterface(DomainResourceManager.GetString("SR_MSG_UPDATESAREAFORM_DOMAIN_LOADING_SAREAPRC_RECORDS"));

                string condition = String.Format("{0} = {1}", SareaPrcSareaIdColumnName, sareaId.ToString());
                sareaPrcTable.Clear();
                sareaPrcTable = dbManager.GetDir(SareaPrcTableName, condition, "", "", false);
                // The merge comes before deleted rows are removed, so MainDataSet.SAREAPRC still
                // holds the deleted pairs and Add can revive them.
                mainDataSet.Merge(sareaPrcTable);

                // Deleted rows are dropped only from the local table. For example, with PrcLevel
                // ids 3 (DELFLAG 0) and 5 (DELFLAG 1), Source shows only 3.
                foreach (DataRow row in sareaPrcTable.Select(String.Format("{0} = 1", SareaPrcDelflagColumnName))) {
                    row.Delete();
                }
                // AcceptChanges makes the Delete calls final, so the removed rows leave the table
                // instead of staying in the Deleted state.
                sareaPrcTable.AcceptChanges();
            }
            catch(Exception ex) {
                Log.Write(ex, this);
                throw;
            }
            finally {
                SendDBEventToInterface(EventEnum.UpdatingWasFinished);
            }
        }

        DataTable IUpdateSareaFormShowSareaPrcDomain.Source {
            get {
                return sareaPrcTable;
            }
        }

        /// <summary>
        /// Returns the name of the sarea id column, not an id value.
        /// </summary>
        string IUpdateSareaFormShowSareaPrcDomain.SareaId {
            get {
                return SareaPrcSareaIdColumnName;
            }
        }

        string IUpdateSareaFormShowSareaPrcDomain.PrcLevelId {
            get {
                return SareaPrcPrclevelIdColumnName;
            }
        }
        #endregion

        #region IUpdateSareaFormAddSareaPrcDomain
        void IUpdateSareaFormAddSareaPrcDomain.Add(int sareaId, int prcLevelId) {
            Log.Write(String.Format("Add({0},{1})", sareaId.ToString(), prcLevelId.ToString()), Log.MessageType.Debug, this);

            try {
                // Lookup by the pair key. A pair that already exists, for example one marked
                // deleted at load, is revived by setting DELFLAG back to 0, so no duplicate key is
                // added.
                MainDataSet.SAREAPRCRow sareaPrcRow = mainDataSet.SAREAPRC.FindBySAREAIDPRCLEVELID(sareaId, prcLevelId);
                if (sareaPrcRow == null) {
                    sareaPrcRow = mainDataSet.SAREAPRC.NewSAREAPRCRow();
                    sareaPrcRow.SAREAID = sareaId;
                    sareaPrcRow.PRCLEVELID = prcLevelId;
                    sareaPrcRow.DELFLAG = 0;
                    mainDataSet.SAREAPRC.AddSAREAPRCRow(sareaPrcRow);
                }
                else {
                    sareaPrcRow.DELFLAG = 0;
                }
            }
            catch(Exception ex) {
                Log.Write(ex, this);
                throw;
            }
        }
        #endregion

        #region IUpdateSareaFormDeleteSareaPrcDomain
        void IUpdateSareaFormDeleteSareaPrcDomain.Delete(int sareaId, int prcLevelId) {
            Log.Write(String.Format("Delete({0},{1})", sareaId.ToString(), prcLevelId.ToString()), Log.MessageType.Debug, this);

            try {
                MainDataSet.SAREAPRCRow sareaPrcRow = mainDataSet.SAREAPRC.FindBySAREAIDPRCLEVELID(sareaId, prcLevelId);
                if (sareaPrcRow == null) {
                    // An unknown pair is ignored.
                    return;
                }
                // A row still in the Added state is dropped outright with Delete; any other row is
                // kept and marked with DELFLAG 1.
                if (sareaPrcRow.RowState == DataRowState.Added) {
                    sareaPrcRow.Delete();
                }
                else {
                    sareaPrcRow.DELFLAG = 1;
                }
            }
            catch(Exception ex) {
                Log.Write(ex, this);
                throw;
            }
        }
        #endregion

        public override void ClearSource() {
            // Empties only the local table; MainDataSet.SAREAPRC is cleared by
            // ClearUsedMainDataSetTables.
            sareaPrcTable.Clear();
        }

        public override void ClearUsedMainDataSetTables() {
            mainDataSet.SAREAPRC.Clear();
        }
    }
}
