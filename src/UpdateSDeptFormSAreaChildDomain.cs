/*
 * Loads the sareas whose delete flag is 0 into a standalone table that an SDept edit form can
 * show. The table is kept apart from mainDataSet, so clearing the source only drops the table
 * reference, and clearing mainDataSet tables does nothing.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
    using System;
    using System.Data;
    using QuaneRen.Globals;
    using QuaneRen.MP2003.Globals.UserPermission;

    /// <summary>
    /// Serves as both of its sarea interfaces; IShowDomain returns this.
    /// </summary>
    internal class UpdateSDeptFormSAreaChildDomain : ChildBaseDamain , IUpdateSDeptFormSAreaDomain, IUpdateSDeptFormShowSAreaDomain
    {
        private DBManager dbManager;
        /// <summary>
        /// Null until LoadNotDeletedRecords runs and again after ClearSource, so Source can return
        /// null.
        /// </summary>
        private DataTable sAreaTable;

        public UpdateSDeptFormSAreaChildDomain(DBManager dbManager, MainDataSet mainDataSet)
            : base(mainDataSet)
        {
            this.dbManager = dbManager;
            this.sAreaTable = null;
        }

        #region IUpdateSDeptFormSAreaDomain members

        IUpdateSDeptFormShowSAreaDomain IUpdateSDeptFormSAreaDomain.IShowDomain
        {
            get
            {
                return this;
            }
        }

        #endregion

        #region IUpdateSDeptFormShowSAreaDomain members

        /// <summary>
        /// Replaces the table on each call with the ids and names of sareas whose delete flag is 0;
        /// nothing is merged into mainDataSet.
        /// </summary>
        void IUpdateSDeptFormShowSAreaDomain.LoadNotDeletedRecords()
        {
            Log.Write("LoadNotDeletedRecords()", Log.MessageType.FunctionStart, this);
            try
            {
                SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
                SendInfoEventToInterface(DomainResourceManager.GetString(DomainResourceId.LoadingSareaData));
                string sareaColumns = string.Format("{0},{1}", 
                    this.SareaSareaIdColumnName, this.SareaSareaNameColumnName);
                string whereClause = string.Format("{0} = 0",
                    this.SareaDelflagColumnName);
                string select = string.Format("SELECT {0} FROM {1} WHERE {2}",
                    sareaColumns, this.SareaTableName, whereClause);
                this.sAreaTable = this.dbManager.GetDir(select);
                // Gives the query result the sarea table name.
                this.sAreaTable.TableName = this.SareaTableName;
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
        /// These names come from the typed SAREA table, while the query uses the base class column
        /// names. Callers binding to Source rely on the two agreeing.
        /// </summary>
        string IUpdateSDeptFormShowSAreaDomain.SareaIdColumnName
        {
            get
            {
                return this.mainDataSet.SAREA.SAREAIDColumn.ColumnName;
            }
        }

        string IUpdateSDeptFormShowSAreaDomain.SareaNameColumnName
        {
            get
            {
                return this.mainDataSet.SAREA.SAREANAMEColumn.ColumnName;
            }
        }

        DataTable IUpdateSDeptFormShowSAreaDomain.Source
        {
            get
            {
                return this.sAreaTable;
            }
        }
        #endregion

        public override void ClearSource()
        {
            this.sAreaTable = null;
        }

        public override void ClearUsedMainDataSetTables()
        {
            // ничего не делаю, так как данный класс не использует MainDataSet
            // для работы с данными
        }
    }
}
