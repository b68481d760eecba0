using System;
using System.Data;
using System.Data.SqlTypes;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// The UpdateTxtBinForm sarea child domain class.
	/// </summary>
	internal class UpdateTxtBinFormSareaChildDomain : ChildBaseDamain, IUpdateTxtBinFormSareaDomain, IUpdateTxtBinFormShowSareaDomain
	{
		/// <summary>
		/// Holds the database manager.
		/// </summary>
		private DBManager			dbManager;

		/// <summary>
		/// Hold the sarea source table.
		/// </summary>
		private DataTable			sareaTable;
		
		/// <summary>
		/// Holds the sarea used column name.
		/// </summary>
		private string				sareaIsUsedColumnName;
		
		/// <summary>
		/// Holds the sarea was used column name.
		/// </summary>
		private string				sareaWasUsedColumnName;
			
		/// <summary>
		/// The constructor.
		/// </summary> 
		/// <param name="dbManager">The interface to the database.</param>
		/// <param name="mainDataSet">The reference to the main data set.</param>
		public UpdateTxtBinFormSareaChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
		{
			this.dbManager				= dbManager;
						
			// These two columns are not in the database. LoadNotDeletedRecords adds them to
			// sareaTable after each load, and the getters hand their names to the interface.
			this.sareaIsUsedColumnName	= "sareaIsUsed";
			this.sareaWasUsedColumnName	= "sareaWasUsed";
			
			sareaTable					= null;
		}

		#region IUpdateTxtBinFormSareaDomain Member
		
		/// <summary>
		/// An interface to the showDomain.
		/// </summary>
		IUpdateTxtBinFormShowSareaDomain IUpdateTxtBinFormSareaDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		#endregion
		
		#region IUpdateTxtBinFormShowSareaDomain Member
		
		/// <summary>
		/// Loads all records of TABLE SAREA not marked as deleted into a DataTable.
		/// </summary>
		void IUpdateTxtBinFormShowSareaDomain.LoadNotDeletedRecords()
		{
			QuaneRen.Globals.Log.Write("LoadNotDeletedRecords()", QuaneRen.Globals.Log.MessageType.Method, this);
			
			try
			{
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				
				SendInfoEventToInterface(DomainResourceManager.GetString(10150) );
				
				string txtSql = string.Format("{0},{1}",		SareaSareaIdColumnName, 
																SareaSareaNameColumnName);
				
				// Only rows with DELFLAG 0 are loaded, so areas marked as deleted are never
				// offered.
				string selectCondition = string.Format("{0} = 0", SareaDelflagColumnName);
				
				string txtQuery = string.Format("SELECT {0} FROM {1} WHERE {2}",	txtSql,
																					SareaTableName,
																					selectCondition);
				
				sareaTable	    = dbManager.GetDir(txtQuery) as DataTable;
				
				// The extra columns must be added after GetDir, because each call replaces
				// sareaTable with a fresh table.
				sareaTable.TableName = SareaTableName;
				// adds new columns into the table
				DataColumn newColumn = new DataColumn();  
				newColumn.ReadOnly = false;
				newColumn.ColumnName = sareaIsUsedColumnName;
				newColumn.DataType = System.Type.GetType("System.Int32");
				newColumn.Unique = false;
				newColumn.AllowDBNull = false;
				// Int32, non-null, default 0, so every loaded row starts with 0 in both columns.
				newColumn.DefaultValue = 0;
				sareaTable.Columns.Add(newColumn);
				
				newColumn = new DataColumn();  
				newColumn.ReadOnly = false;
				newColumn.ColumnName = sareaWasUsedColumnName;
				newColumn.DataType = System.Type.GetType("System.Int32");
				newColumn.Unique = false;
				newColumn.AllowDBNull = false;
				newColumn.DefaultValue = 0;
				sareaTable.Columns.Add(newColumn);
			}
			catch(Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);
				throw;
			}
			finally
			{
				// Sent from finally so the finished event follows the started one even on failure.
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
			}
		}
		
		/// <summary>
		/// Gets the name of the sareaId column of the TABLE SAREA.
		/// </summary>
		string IUpdateTxtBinFormShowSareaDomain.SareaIdColumnName
		{
			get
			{
				// These names come from the typed SAREA table in mainDataSet, not from the
				// constants used in the query, so the two must stay equal for the names to match
				// sareaTable's columns.
				return mainDataSet.SAREA.SAREAIDColumn.ColumnName;
			}
		}

		/// <summary>
		/// Gets the name of the sareaName column of the TABLE SAREA.
		/// </summary>
		string IUpdateTxtBinFormShowSareaDomain.SareaNameColumnName
		{
			get
			{
				return mainDataSet.SAREA.SAREANAMEColumn.ColumnName;
			}
		}
		
		/// <summary>
		/// Gets the name of the sareaIsUsed column of the sarea table
		/// </summary>
		string IUpdateTxtBinFormShowSareaDomain.SareaIsUsedColumnName
		{
			get
			{
				return sareaIsUsedColumnName;
			}
		}
		
		/// <summary>
		/// Gets the name of the sareaWasUsed column of the sarea table
		/// </summary>
		string IUpdateTxtBinFormShowSareaDomain.SareaWasUsedColumnName
		{
			get
			{
				return sareaWasUsedColumnName;
			}
		}
		
		/// <summary>
		/// Gets the source sarea DataTable.
		/// </summary>
		DataTable IUpdateTxtBinFormShowSareaDomain.Source
		{
			get
			{
				return sareaTable;
			}
		}

		#endregion
		
		#region ChildBaseDamain Members

		/// <summary>
		/// Clears the source DataViews and the source DataTables.
		/// </summary>
		public override void ClearSource()
		{
			sareaTable = null;
		}

		/// <summary>
		/// Clears DataSet tables used by the domain and his child domains.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			
		}

		#endregion
	}
}
