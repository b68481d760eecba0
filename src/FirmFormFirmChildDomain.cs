/*
 * Keeps a local table of firms (id, name and delete flag) for the firm form. It loads either
 * deleted or non-deleted firms, and folds pending FIRM edits from ModificationManager's data set
 * into that table. Delete and Restore read one firm row in the opposite delete state, merge it
 * into the main data set and flip its DELFLAG there. A single object serves every role interface:
 * IShow, IDelete and IRestore all return this. Permissions are built once, in the constructor.
 */
using System;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals.UserPermission;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class FirmFormFirmChildDomain : ChildBaseDamain,
		IFirmFormRestoreFirmDomain, 
		IFirmFormDeleteFirmDomain, 
		IFirmFormShowFirmDomain, 
		IFirmFormFirmDomain
	{
		private DBManager dbManager;
		/// <summary>
		/// The form's list. LoadData replaces this reference instead of refilling it, so a table
		/// taken from Source before a load goes stale afterwards.
		/// </summary>
		private DataTable firmTable;

		/// <summary>
		/// Scratch text for log entries; it is overwritten by each logged call.
		/// </summary>
		private string message;
		private Permissions permissions;

		public FirmFormFirmChildDomain(DBManager dbManager, MainDataSet mainDataSet, ICurrentSAUserPermissionsDomain userPermissions):
			base(mainDataSet)
		{
			this.dbManager = dbManager;
			// Permissions are evaluated for the cash-firm form object, once per instance.
			this.permissions = new Permissions(userPermissions, PermissionObject.CashFirmForm);
			this.firmTable = new DataTable(FirmTableName);
		}

		#region Implementation of IFirmFormFirmDomain
		/// <summary>
		/// Counts SAREA rows that belong to the firm, are not deleted and have a nonzero id. Only
		/// the name column is selected, since just the row count is used.
		/// </summary>
		int IFirmFormFirmDomain.GetNumberNotDeletedSareas(int firmId)
		{
			this.message = string.Format("GetNumberNotDeletedSareas({0})", firmId.ToString());
			Log.Write(this.message, Log.MessageType.Info, this);

			DataTable sareaTable = null;
			try
			{
				string sareaNameColumnName		= this.mainDataSet.SAREA.SAREANAMEColumn.ColumnName;
				// For firmId 7 this yields "<id column> <> 0 AND <firm column> = 7 AND <delflag
				// column> = 0". The id is formatted as a bare number.
				string whereString				= string.Format("{0} <> {1} AND {2} = {3} AND {4} = 0", this.mainDataSet.SAREA.SAREAIDColumn.ColumnName, 0, this.mainDataSet.SAREA.FIRMIDColumn.ColumnName, firmId.ToString(), mainDataSet.SAREA.DELFLAGColumn.ColumnName);
				string selectCommandText		= string.Format("SELECT {0} FROM {1} WHERE {2}", sareaNameColumnName, this.mainDataSet.SAREA.TableName, whereString);

				// Выполним запрос.
				sareaTable						= this.dbManager.GetDir(selectCommandText);

				return sareaTable.Rows.Count;
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				// The count is taken before this clear runs, so clearing the temporary table does
				// not change the returned value.
				if (sareaTable != null) sareaTable.Clear();
			}
		}

		IPermissions IFirmFormFirmDomain.IPermissions
		{
			get {return this.permissions;}
		}

		IFirmFormShowFirmDomain IFirmFormFirmDomain.IShow
		{
			get {return this;}
		}

		IFirmFormDeleteFirmDomain IFirmFormFirmDomain.IDelete
		{
			get {return this;}
		}

		IFirmFormRestoreFirmDomain IFirmFormFirmDomain.IRestore
		{
			get {return this;}
		}
		#endregion
		#region Implementation of IFirmFormShowFirmDomain
		void IFirmFormShowFirmDomain.LoadDeletedData() 
		{
			Log.Write("LoadDeletedData()", Log.MessageType.Info, this);
			
			// Flag value 1 selects deleted firms, and flag value 0 selects live ones.
			string condition = string.Format("{0} = 1", FirmDelflagColumnName);
			this.LoadData(condition);
		}

		void IFirmFormShowFirmDomain.LoadNotDeletedData() 
		{
			Log.Write("LoadNotDeletedData()", Log.MessageType.Info, this);
			
			string condition = string.Format("{0} = 0", FirmDelflagColumnName);
			this.LoadData(condition);
		}

		/// <summary>
		/// Returns true if at least one local row was added, renamed or marked for removal. Returns
		/// false when nothing is pending.
		/// </summary>
		bool IFirmFormShowFirmDomain.UpdateSource()
		{
			Log.Write("UpdateSource()", Log.MessageType.Info, this);

			try
			{
				bool resultIsModified = false;

				// Получим изменённые данные.
				MainDataSet.FIRMDataTable changedTable = (MainDataSet.FIRMDataTable)ModificationManager.GetInstance().DataSet.FIRM.GetChanges();

				// Если изменённых записей нет, то завершим метод.
				if (changedTable == null || changedTable.Rows.Count == 0) return resultIsModified;
				
				// Проходим по изменённым записям и вносим изменения 
				// в локальную копию данных.
				foreach(MainDataSet.FIRMRow changedFirmRow in changedTable.Rows)
				{
					DataRow newRow;
					// Rows in the Deleted state match no case, so they leave the local table
					// untouched.
					switch(changedFirmRow.RowState)
					{
						case DataRowState.Added : // Добавлена новая запись.
							// Added rows are appended with their flag copied as is, regardless of
							// which list (deleted or not) is currently shown.
							newRow	=  this.firmTable.NewRow();
							newRow[FirmFirmIdColumnName]	= changedFirmRow.FIRMID;
							newRow[FirmFirmNameColumnName]	= changedFirmRow.FIRMNAME;
							newRow[FirmDelflagColumnName]	= changedFirmRow.DELFLAG;
							this.firmTable.Rows.Add(newRow);
							resultIsModified	= true;
							break;
						case DataRowState.Modified : // Запись модифицирована.
							// Получим флаг на удаление для простановки состояния записи.
							short delflagOriginalValue	 = (short)changedFirmRow[FirmDelflagColumnName, DataRowVersion.Original];
							short delflagNewValue		 = changedFirmRow.DELFLAG;
						
							// Ищем в локальной копии данных запись с известным ID.
							DataRow localFirmRow		 = this.firmTable.Rows.Find(changedFirmRow.FIRMID);

							// Only a row that stays undeleted (0 to 0) is kept and renamed. Any
							// other combination, such as 0 to 1 (deleted) or 1 to 0 (restored),
							// removes the row from the local list.
							if (delflagOriginalValue == 0 && delflagNewValue == 0)
							{
								if (localFirmRow != null)
								{
									localFirmRow[FirmFirmNameColumnName]	= changedFirmRow.FIRMNAME;
									resultIsModified						= true;
								}
							}
							else
							{
							// Если запись попадает в список тех, что теперь не показывать,
							// то удаляем её из локальной копии данных.
								if (localFirmRow != null)
								{
									// Delete only marks the row; the AcceptChanges call after the
									// loop removes it physically.
									localFirmRow.Delete();
									resultIsModified						= true;
								}
							}
							break;
					}
				}

				// Если за цикл была модифицирована хотя бы одна запись, то
				// принимаем изменения локальной копии данных.
				if (resultIsModified) this.firmTable.AcceptChanges();

				// The AcceptChanges call above also turns Added rows into Unchanged ones, so the
				// next GetChanges pass does not see them again.
				return resultIsModified;
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		DataTable IFirmFormShowFirmDomain.Source 
		{
			get {return this.firmTable;}
		}

		string IFirmFormShowFirmDomain.FirmIdColumnName
		{
			get {return FirmFirmIdColumnName;}
		}

		string IFirmFormShowFirmDomain.FirmNameColumnName
		{
			get {return FirmFirmNameColumnName;}
		}
		#endregion

		#region Implementation of IFirmFormRestoreFirmDomain
		/// <summary>
		/// Looks up the firm only among deleted rows. If none matches, the method returns after
		/// sending just the first info message and changes nothing.
		/// </summary>
		void IFirmFormRestoreFirmDomain.Restore(int firmId) 
		{
			this.message = string.Format("Restore({0})", firmId.ToString());
			Log.Write(this.message, Log.MessageType.Info, this);
			
			DataTable dataTable = null;
			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString(2751));
				
				// Выполняем запрос записи.
				string condition	= string.Format("{0} = {1} AND {2} = 1", FirmFirmIdColumnName, firmId.ToString(), FirmDelflagColumnName);
				dataTable			= this.dbManager.GetDir(FirmTableName, condition, "", "", false);

				if (dataTable.Rows.Count == 0) return;

				// Вносим считанные данные в главный набор.
				this.mainDataSet.Merge(dataTable);
				
				this.SendInfoEventToInterface(DomainResourceManager.GetString(2750));

				// Если запись уже присутствует в главном наборе данных, то меняем 
				// значение флага на удаление.
				MainDataSet.FIRMRow firmRow = (MainDataSet.FIRMRow)this.mainDataSet.FIRM.FindByFIRMID(firmId);
				// Setting DELFLAG on the merged row in the main data set turns it into a modified
				// row there.
				if (firmRow != null) firmRow.DELFLAG = 0;
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				if (dataTable != null) dataTable.Clear();
			}
		}
		#endregion
		#region Implementation of IFirmFormDeleteFirmDomain
		/// <summary>
		/// Mirror of Restore: it reads only a non-deleted row with this id, and after the merge it
		/// sets DELFLAG to 1.
		/// </summary>
		void IFirmFormDeleteFirmDomain.Delete(int firmId) 
		{
			this.message = string.Format("Delete({0})", firmId.ToString());
			Log.Write(this.message, Log.MessageType.Info, this);
			
			DataTable dataTable = null;
			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString(2751));

				// Выполняем запрос записи.
				string condition	= string.Format("{0} = {1} AND {2} = 0", FirmFirmIdColumnName, firmId.ToString(), FirmDelflagColumnName);
				dataTable			= this.dbManager.GetDir(FirmTableName, condition, "", "", false);

				if (dataTable.Rows.Count == 0) return;

				// Вносим считанные данные в главный набор.
				this.mainDataSet.Merge(dataTable);
				
				this.SendInfoEventToInterface(DomainResourceManager.GetString(2752));

				// Если запись уже присутствует в главном наборе данных, то меняем 
				// значение флага на удаление.
				MainDataSet.FIRMRow firmRow = (MainDataSet.FIRMRow)this.mainDataSet.FIRM.FindByFIRMID(firmId);
				if (firmRow != null) firmRow.DELFLAG = 1;
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				if (dataTable != null) dataTable.Clear();
			}
		}
		#endregion

		/// <summary>
		/// The condition is pasted into the WHERE clause unchanged. Callers pass a complete
		/// predicate on the delete-flag column.
		/// </summary>
		private void LoadData(string condition)
		{
			this.message = string.Format("LoadData({0})", condition);
			Log.Write("LoadData()", Log.MessageType.Info, this);

			try
			{
				// Посылаем событие о начале выполнении запроса.
				this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(DomainResourceManager.GetString(2753));

				// Выполняем запрос.
				string selectionString		= string.Format("{0},{1},{2}", FirmFirmIdColumnName, FirmFirmNameColumnName, FirmDelflagColumnName);
				string selectCommandText	= string.Format("SELECT {0} FROM {1} WHERE {2}", selectionString, FirmTableName, condition);
				// GetDir returns a new table, and the name is then reset to the firm table name.
				this.firmTable				= this.dbManager.GetDir(selectCommandText);
				this.firmTable.TableName	= FirmTableName;
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				// The finished event is sent from finally, so the interface gets it even when the
				// query throws.
				this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}

		#region Overriding of ChildBaseDamain
		public override void ClearSource()
		{
			this.firmTable.Clear();
		}

		/// <summary>
		/// Empties the FIRM table of the shared main data set, not the local list.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.FIRM.Clear();
		}
		#endregion

	}
}
