/*
 * Supplies the list of Sarea rows that belong to one firm. LoadData fetches the id and name of
 * rows whose DELFLAG equals currentSareaDelfalg (0) and whose FIRMID matches. UpdateSource then
 * patches showSareaDataTable from ModificationManager's pending SAREA changes. For this reason the
 * caller must pass it the same firm id it loaded with. Depending on DELFLAG and FIRMID, rows are
 * added, renamed, removed when deleted or moved to another firm, or restored.
 */
using System;
using System.Data;
using System.Data.OleDb;

using QuaneRen.MP2003.SAManager.Domain;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class ParentFormSareaChildDomain : ChildBaseDamain, IParentFormSareaDomain, 
												IParentFormShowSareaDomain
	{
		#region Fields
		private DBManager				dbManager;
		/// <summary>
		/// Set to 0 in the constructor, which selects rows that are not deleted.
		/// </summary>
		private int						currentSareaDelfalg;
		private DataTable				showSareaDataTable;
		private string					message;
		#endregion

		#region ctor
		public ParentFormSareaChildDomain(DBManager dbManager, MainDataSet mainDataSet)
			:base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.showSareaDataTable = new DataTable(this.SareaTableName);
			this.currentSareaDelfalg = 0;
		}
		#endregion

		#region IParentFormSareaDomain
		public IParentFormShowSareaDomain IShowDomain
		{
			get
			{
				return this;
			}
		}
		#endregion

		#region IParentFormShowSareaDomain
		void IParentFormShowSareaDomain.LoadData(int firmId)
		{
			this.message = string.Format("LoadData({0})", firmId.ToString());
			Log.Write(this.message, Log.MessageType.Debug, this);

			try
			{
				this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(DomainResourceManager.GetString("main.im.--sarea-load--.text"));

				string fieldList = 
					string.Format("{0},{1}",
					this.SareaSareaIdColumnName, 
					this.SareaSareaNameColumnName);
				// For firmId 12, this selects rows with DELFLAG 0 whose firm column equals 12.
				string filter =
					string.Format("{0} = {1} AND {2} = {3}",
					this.SareaDelflagColumnName,
					this.currentSareaDelfalg.ToString(),
					this.SareaFirmIdColumnName,
					firmId.ToString());
				string strSQL =
					string.Format("SELECT {0} FROM {1} WHERE {2}", 
					fieldList, 
					this.SareaTableName, 
					filter);

				this.showSareaDataTable = this.dbManager.GetDir(strSQL);
				this.showSareaDataTable.TableName = this.SareaTableName;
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

		bool IParentFormShowSareaDomain.UpdateSource(int currentFirmId)
		{
			Log.Write("UpdateSource()", Log.MessageType.Debug, this);

			try
			{
				bool bSourceChanged = false;

				MainDataSet.SAREADataTable changesTable =
					(MainDataSet.SAREADataTable)ModificationManager.GetInstance().DataSet.SAREA.GetChanges();

				if ((changesTable == null) || (changesTable.Rows.Count == 0))
				{
					return bSourceChanged;
				}
				
				foreach(MainDataSet.SAREARow row in changesTable.Rows)
				{
					switch(row.RowState)
					{
						case DataRowState.Added:
							// New rows appear only if they belong to the firm being shown.
							if (row.FIRMID == currentFirmId)
							{
								DataRow newRow = this.showSareaDataTable.NewRow();
								newRow[this.SareaSareaIdColumnName] = row.SAREAID;
								newRow[this.SareaSareaNameColumnName] = row.SAREANAME;
								this.showSareaDataTable.Rows.Add(newRow);
								bSourceChanged = true;
							}
							break;
						case DataRowState.Modified:
							// Find requires showSareaDataTable to have a primary key on SAREAID.
							DataRow modificatedRow = this.showSareaDataTable.Rows.Find(row.SAREAID);
							
							short valueDelflagOriginal = (short)row[this.SareaDelflagColumnName, DataRowVersion.Original];
							short valueDelflagCurrent = (short)row.DELFLAG;

							// Example of this case: a Sarea moved from firm 5 to firm 12 while
							// firm 12 is shown is not yet listed, so it is appended. If firm 5 is
							// shown, the listed row is renamed and then removed.
							if ((valueDelflagOriginal == 0) && (valueDelflagCurrent == 0))
							{
								if (modificatedRow != null)//может выполнятся условие row.FIRMID != currentFirmId
								{
									modificatedRow[this.SareaSareaNameColumnName] = row.SAREANAME;
									if (row.FIRMID != currentFirmId)
									{
										modificatedRow.Delete();
									}
									bSourceChanged = true;
								}
								else if (row.FIRMID == currentFirmId)
								{
									DataRow newRow = this.showSareaDataTable.NewRow();
									newRow[this.SareaSareaIdColumnName] = row.SAREAID;
									newRow[this.SareaSareaNameColumnName] = row.SAREANAME;
									this.showSareaDataTable.Rows.Add(newRow);
									bSourceChanged = true;
								}
							}
							// A row marked deleted leaves the list if it is shown.
							if ((valueDelflagOriginal == 0) && (valueDelflagCurrent == 1) && (modificatedRow != null))
							{
								modificatedRow.Delete();
								bSourceChanged = true;
							}
							// A restored row is added only when it belongs to the firm being
							// shown.
							if ((valueDelflagOriginal == 1) && (valueDelflagCurrent == 0) && (row.FIRMID == currentFirmId))
							{
							//если modificatedRow != null то выполняться это условие не может
							//(потому что этой записи быть не может так как первое обновление работает только в DelFlag = 0 случае)
								DataRow newRow = this.showSareaDataTable.NewRow();
								newRow[this.SareaSareaIdColumnName] = row.SAREAID;
								newRow[this.SareaSareaNameColumnName] = row.SAREANAME;
								this.showSareaDataTable.Rows.Add(newRow);
								bSourceChanged = true;
							}
							break;
					}
				}
				if (bSourceChanged)
				{
					this.showSareaDataTable.AcceptChanges();
				}
				return bSourceChanged;
			}
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
		}

		/// <summary>
		/// These names are read from mainDataSet.SAREA, so they match the shown table only if the
		/// loaded columns carry the same names.
		/// </summary>
		string IParentFormShowSareaDomain.SareaIdColumnName
		{
			get
			{
				return this.mainDataSet.SAREA.SAREAIDColumn.ColumnName;
			}
		}

		string IParentFormShowSareaDomain.SareaNameColumnName
		{
			get
			{
				return this.mainDataSet.SAREA.SAREANAMEColumn.ColumnName;
			}
		}

		System.Data.DataTable IParentFormShowSareaDomain.Source
		{
			get
			{
				return this.showSareaDataTable;
			}
		}

		#endregion

		public override void ClearSource()
		{
			this.showSareaDataTable.Clear();
		}

		public override void ClearUsedMainDataSetTables()
		{
			//do nothing
		}
	}
}
