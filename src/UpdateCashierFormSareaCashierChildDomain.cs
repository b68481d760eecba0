/*
 * Edits the links between one cashier and sarea records directly in the SAREACASHIER table of the
 * shared main data set, which is also the displayed source. Loading merges all of the cashier's
 * links from the database, deleted ones included. Add, delete and restore then change rows or
 * delete flags in memory, and nothing is written to the database here. Delete and restore look
 * rows up by the sareaId and cashierId pair and do nothing for a pair that is not present, so the
 * links must be loaded first.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	using System;
	using System.Data;
	using QuaneRen.Globals;

    internal class UpdateCashierFormSareaCashierChildDomain : ChildBaseDamain,
        IUpdateCashierFormRestoreSareaCashierDomain, IUpdateCashierFormDeleteSareaCashierDomain,
        IUpdateCashierFormAddSareaCashierDomain, IUpdateCashierFormShowSareaCashierDomain,
        IUpdateCashierFormSareaCashierDomain
    {
        private DBManager dbManager;
        /// <summary>
        /// Trace text of the last call, used only for logging.
        /// </summary>
        private string message;

        public UpdateCashierFormSareaCashierChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
        {
            this.dbManager = dbManager;
        }

        IUpdateCashierFormShowSareaCashierDomain IUpdateCashierFormSareaCashierDomain.IShow
        {
            get { return this; }
        }

        IUpdateCashierFormAddSareaCashierDomain IUpdateCashierFormSareaCashierDomain.IAdd
        {
            get { return this; }
        }

        IUpdateCashierFormDeleteSareaCashierDomain IUpdateCashierFormSareaCashierDomain.IDelete
        {
            get { return this; }
        }

        IUpdateCashierFormRestoreSareaCashierDomain IUpdateCashierFormSareaCashierDomain.IRestore
        {
            get { return this; }
        }

        #region IUpdateCashierFormShowSareaCashierDomain Members

        void IUpdateCashierFormShowSareaCashierDomain.LoadRecordsIntoDataSet(int casherId)
        {
            this.message = string.Format("LoadRecordsIntoDataSet({0})", casherId.ToString());
            Log.Write(this.message, Log.MessageType.Traceinfo, this);
            DataTable table = null;
            
            try
            {
                this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
                this.SendInfoEventToInterface(DomainResourceManager.GetString("DOMAINMESSAGE_Loading_SareaCashier"));
                // The filter has no delete flag condition, so deleted links load too;
                // DelflagColumnName lets the form tell them apart.
                string filter = string.Format("{0} = {1}", SareaCashierCashierIdColumnName,
                    casherId.ToString());
                table = this.dbManager.GetDir(SareaCashierTableName, filter, "", "", false);
                // The rows go into the main data set, and the temporary table is cleared in
                // finally.
                this.mainDataSet.Merge(table);
            }
            catch (Exception e)
            {
                Log.Write(e, this);
                throw;
            }
            finally
            {
                if (table != null)
                    table.Clear();

                this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
            }
        }

        DataTable IUpdateCashierFormShowSareaCashierDomain.Source
        {
            // No separate copy is kept: the form sees the main data set table itself, so every
            // change below shows up at once.
            get { return this.mainDataSet.SAREACASHIER; }
        }

        string IUpdateCashierFormShowSareaCashierDomain.SareaIdColumnName
        {
            get { return SareaCashierSareaIdColumnName; }
        }

        string IUpdateCashierFormShowSareaCashierDomain.CashierIdColumnName
        {
            get { return SareaCashierCashierIdColumnName; }
        }

        string IUpdateCashierFormShowSareaCashierDomain.DelflagColumnName
        {
            get { return SareaCashierDelflagColumnName; }
        }
        #endregion

        #region IUpdateCashierFormRestoreSareaCashierDomain Members

        void IUpdateCashierFormRestoreSareaCashierDomain.Restore(int sareaId, int cashierId)
        {
            this.message = string.Format("Restore({0},{1})", sareaId.ToString(), cashierId.ToString());
            Log.Write(this.message, Log.MessageType.Traceinfo, this);
            try
            {
                this.SendInfoEventToInterface(DomainResourceManager.GetString("DOMAINMESSAGE_Restored_SareaCashier"));
                MainDataSet.SAREACASHIERRow sareaCashierRow = this.mainDataSet.
                    SAREACASHIER.FindBySAREAIDCASHIERID(sareaId, cashierId);
                // A pair not in the table is left alone, and the message above is sent either way.
                if (sareaCashierRow != null) 
                    sareaCashierRow.DELFLAG = 0;
            }
            catch (Exception e)
            {
                Log.Write(e, this);
                throw;
            }
        }
        #endregion

        #region IUpdateCashierFormDeleteSareaCashierDomain Members

        void IUpdateCashierFormDeleteSareaCashierDomain.Delete(int sareaId, int cashierId)
        {
            this.message = string.Format("Delete({0},{1})", sareaId.ToString(), cashierId.ToString());
            Log.Write(this.message, Log.MessageType.Traceinfo, this);
            try
            {
                this.SendInfoEventToInterface(DomainResourceManager.GetString("DOMAINMESSAGE_Deleting_SareaCashier"));
                MainDataSet.SAREACASHIERRow sareaCashierRow = this.mainDataSet.
                    SAREACASHIER.FindBySAREAIDCASHIERID(sareaId, cashierId);
                if (sareaCashierRow == null) return;
                // A row added in this session has never been stored, and DataRow.Delete on an
                // added row takes it out of the table entirely. Stored rows are flagged with 1
                // instead, which Restore can reset to 0.
                if (sareaCashierRow.RowState == DataRowState.Added)
                {
                    sareaCashierRow.Delete();
                }
                else
                {
                    sareaCashierRow.DELFLAG = 1;
                }
            }
            catch (Exception e)
            {
                Log.Write(e, this);
                throw;
            }
        }
        #endregion

        #region IUpdateCashierFormAddSareaCashierDomain Members

        void IUpdateCashierFormAddSareaCashierDomain.Add(int sareaId, int cashierId)
        {
            this.message = string.Format("Add({0},{1})", sareaId.ToString(), cashierId.ToString());
            Log.Write(this.message, Log.MessageType.Traceinfo, this);
            try
            {
                this.SendInfoEventToInterface(DomainResourceManager.GetString("DOMAINMESSAGE_Adding_SareaCashier"));
                // The new link starts active with update number 0. The table is keyed by the sarea
                // and cashier id pair, as FindBySAREAIDCASHIERID shows, so adding a pair that
                // already exists raises a constraint exception, which is logged and rethrown.
                MainDataSet.SAREACASHIERRow sareaCashierRow = this.mainDataSet.SAREACASHIER.NewSAREACASHIERRow();
                sareaCashierRow.CASHIERID = cashierId;
                sareaCashierRow.SAREAID = sareaId;
                sareaCashierRow.DELFLAG = 0;
                sareaCashierRow.UPDATENUM = 0;
                this.mainDataSet.SAREACASHIER.AddSAREACASHIERRow(sareaCashierRow);
            }
            catch (Exception e)
            {
                Log.Write(e, this);
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Nothing to clear, because this domain keeps no table of its own.
        /// </summary>
        public override void ClearSource()
        {
        }

        /// <summary>
        /// Empties the shared table that serves as this domain's source.
        /// </summary>
        public override void ClearUsedMainDataSetTables()
        {
            this.mainDataSet.SAREACASHIER.Clear();
        }
    }
}
