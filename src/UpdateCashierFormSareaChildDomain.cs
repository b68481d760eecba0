/*
 * Provides the sarea records that are not deleted, each with an extra integer Sign column that is
 * not loaded from the database. The constructor builds an empty table with the SAREA schema plus
 * Sign, so Source can be used before loading. Each load replaces the table with the query result
 * and adds Sign again.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	using System;
	using System.Data;
	using QuaneRen.Globals;

    internal class UpdateCashierFormSareaChildDomain : ChildBaseDamain, IUpdateCashierFormSareaDomain,
        IUpdateCashierFormShowSareaDomain
    {
        private DBManager dbManager;
        /// <summary>
        /// Name of the extra column, fixed as "Sign" and reported through SignColumnName.
        /// </summary>
        private string signColumnName;
        private DataTable sareaTable;

        public UpdateCashierFormSareaChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
        {
            this.dbManager = dbManager;

            // Clone copies the SAREA columns and constraints but no rows.
            this.sareaTable = mainDataSet.SAREA.Clone();


            this.signColumnName = "Sign";

            // Sign is a non-null Int32 that defaults to 0, so new rows start at 0 without setting
            // it.
            DataColumn column = new DataColumn();
            column.ReadOnly = false;
            column.ColumnName = this.signColumnName;
            column.DataType = Type.GetType("System.Int32");
            column.Unique = false;
            column.AllowDBNull = false;
            column.DefaultValue = 0;

            this.sareaTable.Columns.Add(column);
        }

        #region IUpdateCashierFormSareaDomain Members

        IUpdateCashierFormShowSareaDomain IUpdateCashierFormSareaDomain.IShow
        {
            get { return this; }
        }
        #endregion

        #region IUpdateCashierFormShowSareaDomain Members

        void IUpdateCashierFormShowSareaDomain.LoadNotDeletedData()
        {
            Log.Write("LoadNotDeletedData()", Log.MessageType.Traceinfo, this);
            try
            {
                this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
                this.SendInfoEventToInterface(DomainResourceManager.GetString("DOMAINMESSAGE_Loading_Sarea"));
                string columnsList = string.Format("{0},{1},{2}",
                    SareaSareaIdColumnName, SareaSareaNameColumnName, SareaDelflagColumnName);
                // Keeps only records with delete flag 0; the flag column itself is selected too.
                string whereExpression = string.Format("{0} = {1}", SareaDelflagColumnName, 0);
                string query = string.Format("SELECT {0} FROM {1} WHERE {2}",
                    columnsList, SareaTableName, whereExpression);
                this.sareaTable = this.dbManager.GetDir(query);
                this.sareaTable.TableName = SareaTableName;

                // The query result has no Sign column, so it is added here the same way as in the
                // constructor. Rows already present take the default, so every loaded row starts
                // with Sign 0.
                DataColumn column = new DataColumn();
                column.ReadOnly = false;
                column.ColumnName = this.signColumnName;
                column.DataType = Type.GetType("System.Int32");
                column.Unique = false;
                column.AllowDBNull = false;
                column.DefaultValue = 0;
                
                this.sareaTable.Columns.Add(column);
            }
            catch (Exception e)
            {
                Log.Write(e, this);
                throw;
            }
            finally
            {
                // The finished event is sent even when the load fails and the exception is
                // rethrown.
                this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
            }
        }

        DataTable IUpdateCashierFormShowSareaDomain.Source
        {
            get { return this.sareaTable; }
        }

        string IUpdateCashierFormShowSareaDomain.SareaIdColumnName
        {
            get { return SareaSareaIdColumnName; }
        }

        string IUpdateCashierFormShowSareaDomain.SareaNameColumnName
        {
            get { return SareaSareaNameColumnName; }
        }

        string IUpdateCashierFormShowSareaDomain.SignColumnName
        {
            get { return this.signColumnName; }
        }
        #endregion
        public override void ClearSource()
        {
            this.sareaTable.Clear();
        }

        /// <summary>
        /// This domain fills no main data set table, so there is nothing to clear.
        /// </summary>
        public override void ClearUsedMainDataSetTables()
        {
        }
    }
}
