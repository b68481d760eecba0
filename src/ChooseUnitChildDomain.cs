/*
 * Loads the unit table's rows whose deletion flag is 0 into a private DataTable. It passes that
 * table and the names of its id and name columns to a unit-choosing form through explicit
 * interface members. IShowDomain returns this same object, so LoadNotDeletedData, Source and the
 * column names are all reached through one instance.
 */
using System;
using System.Data;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
    /// Summary description for ChooseUnitChildDomain.
    /// </summary>
    internal class ChooseUnitChildDomain : ChildBaseDamain,
    IChooseUnitFormUnitDomain, IChooseUnitFormShowUnitDomain
    {
        private DBManager dbManager;
        private DataTable unitTable;

        public ChooseUnitChildDomain(DBManager dbManager, 
            MainDataSet mainDataSet): base(mainDataSet)
        {
            this.dbManager = dbManager;
            // Starts as an empty table named after the unit table, so Source and ClearSource work
            // before any load.
            this.unitTable = new DataTable(UnitTableName);
        }

        IChooseUnitFormShowUnitDomain IChooseUnitFormUnitDomain.IShowDomain
        {
            get
            {
                return this;
            }
        }

		void IChooseUnitFormShowUnitDomain.LoadNotDeletedData(int quantity)
		{
			string mess = string.Format("LoadNotDeletedData({0})", quantity.ToString());
			Log.Write(mess, Log.MessageType.Trace, this);

			try
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(DomainResourceManager.GetString("LoadingUnitTable"));
				
				// The quantity value is not placed in the SQL text, since the format has no {0};
				// it goes to GetDir as a separate argument.
				string sql = string.Format("SELECT * FROM {1} WHERE {2} = 0", 
					quantity.ToString(), UnitTableName, UnitDelflagColumnName);
				this.unitTable = dbManager.GetDir(sql, quantity);
				// GetDir's table replaces the old one and is given the unit table's name again.
				this.unitTable.TableName = UnitTableName;
			}
			catch(Exception e)
			{
				Log.Write(e, this);
				// Errors are logged and rethrown; the finally block still sends
				// UpdatingWasFinished, so a started update is always paired with a finish event.
				throw;
			}
			finally
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}

		DataTable IChooseUnitFormShowUnitDomain.Source
		{
			get
			{
				return unitTable;
			}
		}

		string IChooseUnitFormShowUnitDomain.UnitIdColumnName
		{
			get
			{
				return UnitUnitIdColumnName;
			}
		}

		string IChooseUnitFormShowUnitDomain.UnitNameColumnName
		{
			get
			{
				return UnitUnitNameColumnName;
			}
		}

        
        #region Clear() members
        public override void ClearSource()
        {
            // Removes the loaded rows but keeps the table object, so Source stays non-null.
            this.unitTable.Clear();
        }

        /// <summary>
        /// Uses no MainDataSet tables, so there is nothing to clear here.
        /// </summary>
        public override void ClearUsedMainDataSetTables()
        {
            //do nothing
        }
        #endregion //Clear() members

    }
}
