/*
 * Loads the cashier groups that are not deleted into a table owned by this domain and exposes that
 * table with its column names. Each load replaces the table. Because the table is not part of the
 * shared main data set, clearing main data set tables has nothing to do here.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	using System;
	using System.Data;
	using QuaneRen.Globals;

    internal class UpdateCashierFormCashierGrpChildDomain : ChildBaseDamain, IUpdateCashierFormCashierGrpDomain,
        IUpdateCashierFormShowCashierGrpDomain
    {
        private DBManager dbManager;
        private DataTable cashierGrpTable;

        public UpdateCashierFormCashierGrpChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
        {
            this.dbManager = dbManager;
            // The table starts empty but named, so Source can be used before LoadNotDeletedData
            // runs.
            this.cashierGrpTable = new DataTable(CashierGrpTableName);
        }
        #region IUpdateCashierFormCashierGrpDomain Members

        IUpdateCashierFormShowCashierGrpDomain IUpdateCashierFormCashierGrpDomain.IShowDomain
        {
            get { return this; }
        }
        #endregion

        #region IUpdateCashierFormShowCashierGrpDomain Members

        void IUpdateCashierFormShowCashierGrpDomain.LoadNotDeletedData()
        {
            Log.Write("LoadNotDeletedData()", Log.MessageType.Traceinfo, this);
            try
            {
                this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
                this.SendInfoEventToInterface(DomainResourceManager.GetString("DOMAINMESSAGE_Loading_CashierGrp"));
                string columnsList = string.Format("{0},{1}",
                    CashierCashierGrpIdColumnName, CashierGrpCashierGrpNameColumnName);
                // Keeps only groups whose delete flag is 0.
                string whereExpression = string.Format("{0} = {1}", CashierGrpDelflagColumnName, 0);
                string query = string.Format("SELECT {0} FROM {1} WHERE {2}",
                    columnsList, CashierGrpTableName, whereExpression);
                this.cashierGrpTable = this.dbManager.GetDir(query);
                this.cashierGrpTable.TableName = CashierGrpTableName;
            }
            catch (Exception e)
            {
                Log.Write(e, this);
                throw;
            }
            finally
            {
                // The finished event is sent even when the query throws and the exception is
                // rethrown.
                this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
            }
        }

        DataTable IUpdateCashierFormShowCashierGrpDomain.Source
        {
            get { return this.cashierGrpTable; }
        }

        string IUpdateCashierFormShowCashierGrpDomain.CashierGrpIdColumnName
        {
            get { return CashierGrpCashierGrpIdColumnName; }
        }

        string IUpdateCashierFormShowCashierGrpDomain.CashierGrpNameColumnName
        {
            get { return CashierGrpCashierGrpNameColumnName; }
        }
        #endregion

        public override void ClearSource()
        {
            this.cashierGrpTable.Clear();
        }

        /// <summary>
        /// Left empty because this domain reads no main data set table.
        /// </summary>
        public override void ClearUsedMainDataSetTables()
        {
        }
    }
}
