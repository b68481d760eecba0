/*
 * Supplies the firm list for the parent form. LoadData fetches the id and name of firms whose
 * DELFLAG equals currentFirmDelflag, which the constructor sets to 0, into showFirmTable.
 * UpdateSource then patches that table from ModificationManager's pending FIRM changes. It adds,
 * renames, removes or restores rows according to how each firm's DELFLAG changed. No mainDataSet
 * tables are used, so ClearUsedMainDataSetTables does nothing.
 */
using System;
using System.Data;
using System.Data.OleDb;

using QuaneRen.MP2003.SAManager.Domain;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class ParentFormFirmChildDomain : ChildBaseDamain, IParentFormFirmDomain, 
												IParentFormShowFirmDomain
	{
		#region Fields
		private DBManager				dbManager; 
		private DataTable				showFirmTable;
		/// <summary>
		/// The DELFLAG value the list filters by; 0 selects firms that are not deleted.
		/// </summary>
		private int						currentFirmDelflag;
		#endregion

		#region ctor
		public ParentFormFirmChildDomain(DBManager dbManager, MainDataSet mainDataSet)
			:base(mainDataSet)
		{
			this.dbManager = dbManager;
			// Starts empty but named, so Source is usable before LoadData.
			this.showFirmTable = new DataTable();
			this.showFirmTable.TableName = this.FirmTableName;
			this.currentFirmDelflag = 0;
		}
		#endregion

		#region IParentFormFirmDomain
		public IParentFormShowFirmDomain IShowDomain
		{
			get
			{
				return this;
			}
		}
		#endregion

		#region IParentFormShowFirmDomain
		void IParentFormShowFirmDomain.LoadData()
		{
			Log.Write("LoadData()", Log.MessageType.Debug, this);
			
			try
			{
				this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(DomainResourceManager.GetString("main.im.--firm-load--.text"));

				string fieldList = 
					string.Format("{0},{1}",
					this.FirmFirmIdColumnName, 
					this.FirmFirmNameColumnName);
				string filter =
					string.Format("{0} = {1}",
					this.FirmDelflagColumnName,
					this.currentFirmDelflag);
				string strSQL =
					string.Format("SELECT {0} FROM {1} WHERE {2}", 
					fieldList, 
					this.FirmTableName, 
					filter);
				// The result replaces the table, and the name is set again afterwards so Source
				// keeps the firm table name.
				this.showFirmTable = this.dbManager.GetDir(strSQL);
				this.showFirmTable.TableName = this.FirmTableName;
			}
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
			finally
			{
				this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
			}
		}

		System.Data.DataTable IParentFormShowFirmDomain.Source
		{
			get
			{
				return this.showFirmTable;
			}
		}

		string IParentFormShowFirmDomain.FirmIdColumnName
		{
			get
			{
				return this.FirmFirmIdColumnName;
			}
		}

		string IParentFormShowFirmDomain.FirmNameColumnName
		{
			get
			{
				return this.FirmFirmNameColumnName;
			}
		}
		#endregion

		#region IUpdateSource
		bool IParentFormShowFirmDomain.UpdateSource()
		{
			Log.Write("UpdateSource()", Log.MessageType.Debug, this);

			try
			{
				MainDataSet.FIRMDataTable changesTable =
					(MainDataSet.FIRMDataTable)ModificationManager.GetInstance().DataSet.FIRM.GetChanges();

				bool bSourceChanged = false;
				// Only null is checked. An empty changes table runs no loop iterations and the
				// method returns false.
				if (changesTable == null)
				{
					return false;
				}
				foreach(MainDataSet.FIRMRow row in changesTable.Rows)
				{
					DataRow newRow;
					switch(row.RowState)
					{
						case DataRowState.Added:
							newRow = this.showFirmTable.NewRow();
							newRow[this.FirmFirmIdColumnName] = row.FIRMID;
							newRow[this.FirmFirmNameColumnName] = row.FIRMNAME;
							this.showFirmTable.Rows.Add(newRow);
							bSourceChanged = true;
							break;
						case DataRowState.Modified:
							// Find requires showFirmTable to have a primary key on FIRMID.
							DataRow modificatedRow = this.showFirmTable.Rows.Find(row.FIRMID);
							
							short valueDelflagOriginal = (short)row[this.FirmDelflagColumnName, DataRowVersion.Original];
							short valueDelflagCurrent = (short)row.DELFLAG;

							// DELFLAG 0 to 0 renames a shown row, 0 to 1 removes it, and 1 to 0
							// appends the restored firm. A 1 to 1 change alters nothing.
							if ((valueDelflagOriginal == 0) && (valueDelflagCurrent == 0) && (modificatedRow != null))
							{
								modificatedRow[this.FirmFirmNameColumnName] = row.FIRMNAME;
								bSourceChanged = true;
							}
							if ((valueDelflagOriginal == 0) && (valueDelflagCurrent == 1) && (modificatedRow != null))
							{
								modificatedRow.Delete();
								bSourceChanged = true;
							}
							if ((valueDelflagOriginal == 1) && (valueDelflagCurrent == 0))
							{
								newRow = this.showFirmTable.NewRow();
								newRow[this.FirmFirmIdColumnName] = row.FIRMID;
								newRow[this.FirmFirmNameColumnName] = row.FIRMNAME;
								this.showFirmTable.Rows.Add(newRow);
								bSourceChanged = true;
							}
							break;
					}
				}

				if (bSourceChanged)
				{
					// This commits the additions and removals, and rows marked by Delete leave the
					// table.
					this.showFirmTable.AcceptChanges();
				}
				return bSourceChanged;
			}
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
		}
		#endregion

		public override void ClearSource()
		{
			this.showFirmTable.Clear();
		}

		public override void ClearUsedMainDataSetTables()
		{
			//do nothing
		}
	}
}
