/*
 * Loads the id and name of every SAREA row that is not deleted into a private table for display.
 * The table comes straight from a SQL query and never enters mainDataSet. For that reason the
 * mainDataSet cleanup hook does nothing, and only ClearSource releases the table.
 */
using System;
using System.Data;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for UpdatePrnGrpFormSareaChildDomain.
	/// </summary>
	internal class UpdatePrnGrpFormSareaChildDomain : ChildBaseDamain, IUpdatePrnGrpFormSareaDomain,
		IUpdatePrnGrpFormShowSareaDomain
	{		
		private DBManager dbManager;
		/// <summary>
		/// Result of the last LoadNotDeletedRecords; it is null before loading and after
		/// ClearSource.
		/// </summary>
		private DataTable sareaTable;

		public UpdatePrnGrpFormSareaChildDomain(DBManager dbManager, MainDataSet mainDataSet) 
			: base(mainDataSet)
		{
			this.dbManager = dbManager;			
			this.sareaTable = null;
		}

		#region IUpdatePrnGrpFormSareaDomain Members

		IUpdatePrnGrpFormShowSareaDomain IUpdatePrnGrpFormSareaDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region IUpdatePrnGrpFormShowSareaDomain Members

		void IUpdatePrnGrpFormShowSareaDomain.LoadNotDeletedRecords()
		{
			Log.Write("LoadNotDeletedRecords()", Log.MessageType.Debug, this);		

			try
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(
					DomainResourceManager.GetString(DomainResourceManager.prnGrpFormLoadingSareaRecords));

				string columns = string.Format("{0},{1}", 
					SareaSareaIdColumnName, SareaSareaNameColumnName);

				string where = string.Format("{0} = 0", SareaDelflagColumnName);

				string SQLString = string.Format("SELECT {0} FROM {1} WHERE {2}", 
					columns, SareaTableName, where);

				// On failure the earlier table is kept, and the finished event still fires from
				// finally.
				this.sareaTable = dbManager.GetDir(SQLString);
				this.sareaTable.TableName = SareaTableName;
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}		
		}

		/// <summary>
		/// The column names come from mainDataSet's SAREA schema while Source comes from the query,
		/// so they match only while the query's columns carry the same names.
		/// </summary>
		string IUpdatePrnGrpFormShowSareaDomain.SareaIdColumnName
		{
			get
			{
				return mainDataSet.SAREA.SAREAIDColumn.ColumnName;
			}
		}

		string IUpdatePrnGrpFormShowSareaDomain.SareaNameColumnName
		{
			get
			{
				return mainDataSet.SAREA.SAREANAMEColumn.ColumnName;
			}
		}

		DataTable IUpdatePrnGrpFormShowSareaDomain.Source
		{
			get
			{
				return this.sareaTable;
			}
		}

		#endregion
		
		public override void ClearSource()
		{
			this.sareaTable = null;
		}

		public override void ClearUsedMainDataSetTables()
		{
			// no action, because sareaDataBase does not use mainDataSet
		}
	}
}
