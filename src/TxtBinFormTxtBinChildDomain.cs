/*
 * Loads TXTBIN records for display, either the undeleted or the deleted ones, and keeps that table
 * in step with pending changes in ModificationManager's shared data set. It also stages the
 * deletion of a record, together with its SAREATXTBIN links, in mainDataSet. One of the two Load
 * methods must run before UpdateSource, which patches txtBinTable in place. Delete only flags rows
 * in mainDataSet and leaves writing them to the caller. Permissions are exposed through a
 * Permissions object bound to the History_HistoryFileKinds permission object.
 */
using System;
using System.Data;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// This is inner child Domain class for TxtBin_Form
	/// </summary>
	internal class TxtBinFormTxtBinChildDomain : ChildBaseDamain, ITxtBinFormTxtBinDomain, 
		ITxtBinFormShowTxtBinDomain, ITxtBinFormUpdateTxtBinDomain
	{
		private DBManager dbManager;
		
		// таблица, возвращаемая доменом
		private DataTable txtBinTable;
		
		private Permissions permissions;
		
		public TxtBinFormTxtBinChildDomain(DBManager dbManager, MainDataSet mainDataSet, ICurrentSAUserPermissionsDomain userPermissions) :
			base(mainDataSet)
		{
			this.dbManager = dbManager;

			// Built once per domain and handed out through IPermissions.
			this.permissions = new Permissions(
				userPermissions, 
				QuaneRen.MP2003.Globals.UserPermission.PermissionObject.History_HistoryFileKinds);

			this.txtBinTable = null;
		}

		#region ITxtBinFormTxtBinDomain Members

		IPermissions ITxtBinFormTxtBinDomain.IPermissions
		{
			get
			{
				return this.permissions;
			}
		}

		ITxtBinFormShowTxtBinDomain ITxtBinFormTxtBinDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}
		
		ITxtBinFormUpdateTxtBinDomain ITxtBinFormTxtBinDomain.IUpdateDomain
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region ITxtBinFormShowTxtBinDomain Members
		
		void ITxtBinFormShowTxtBinDomain.LoadNotDeletedData()
		{
			Log.Write("LoadNotDeletedData()", Log.MessageType.Info, this);

			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(10100));
				
				string fieldsList = string.Format("{0},{1},{2}",
					this.TxtBinTxtBinIdColumnName,
					this.TxtBinTxtBinClsColumnName,
					this.TxtBinTxtBinTextColumnName);

				// Selects only flag 0 rows. LoadDeletedData differs only in selecting flag 1, and
				// each call replaces txtBinTable.
				string whereClause = string.Format("{0} = 0",
					this.TxtBinDelflagColumnName);
				
				string selectStatement = string.Format("SELECT {0} FROM {1} WHERE {2}",
					fieldsList,
					this.TxtBinTableName,
					whereClause);

				this.txtBinTable = this.dbManager.GetDir(selectStatement);
				this.txtBinTable.TableName = this.TxtBinTableName;
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}


		void ITxtBinFormShowTxtBinDomain.LoadDeletedData()
		{
			Log.Write("LoadDeletedData()", Log.MessageType.Info, this);

			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(10100));
				
				string fieldsList = string.Format("{0},{1},{2}",
					this.TxtBinTxtBinIdColumnName,
					this.TxtBinTxtBinClsColumnName,
					this.TxtBinTxtBinTextColumnName);
				
				string whereClause = string.Format("{0} = 1",
					this.TxtBinDelflagColumnName);
				
				string selectStatement = string.Format("SELECT {0} FROM {1} WHERE {2}",
					fieldsList,
					this.TxtBinTableName,
					whereClause);

				this.txtBinTable = this.dbManager.GetDir(selectStatement);
				this.txtBinTable.TableName = this.TxtBinTableName;
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}

		bool ITxtBinFormShowTxtBinDomain.UpdateSource()
		{
			Log.Write("UpdateSource()", Log.MessageType.Info, this);

			try
			{
				bool changed = false;

				MainDataSet.TXTBINDataTable txtbinTable = (MainDataSet.TXTBINDataTable)ModificationManager.GetInstance().
					DataSet.TXTBIN.GetChanges();
				// GetChanges returns null when nothing is pending; in that case, or with zero
				// rows, the view is left as it is and false is returned.
				if (txtbinTable == null || txtbinTable.Rows.Count == 0)
				{
					return changed;
				}

				foreach (MainDataSet.TXTBINRow txtRow in txtbinTable.Rows)
				{
					DataRowState rowState = txtRow.RowState;

					switch (rowState)
					{
						// A new record is copied into the view from the pending row; nothing is
						// read from the server.
						case DataRowState.Added:
							DataRow row = this.txtBinTable.NewRow();

							row[this.TxtBinTxtBinIdColumnName] = txtRow.TXTBINID;
							row[this.TxtBinTxtBinTextColumnName] = txtRow.TXTBINTEXT;
							row[this.TxtBinTxtBinClsColumnName] = txtRow.TXTBINCLS;
							
							this.txtBinTable.Rows.Add(row);
							
							changed = true;
							break;
						case DataRowState.Modified:						
							// The Original version holds the flag as it was loaded, so the old and
							// new values tell an edit apart from a delete or a restore. Only when
							// both are Undeleted is the row updated. Any other pair, such as
							// Undeleted to Deleted or Deleted to Undeleted, removes the row from
							// the view.
							short oldValue = (short)txtRow[this.TxtBinDelflagColumnName, DataRowVersion.Original];
							short newValue = txtRow.DELFLAG;

							// Find works by primary key, so txtBinTable needs one on the id
							// column. A record not in the view gives null and is skipped.
							DataRow modifiedRow = this.txtBinTable.Rows.Find(txtRow.TXTBINID);

							// если была запись обновлена
							if ((oldValue == (short)DeletedState.Undeleted) && 
								(newValue == (short)DeletedState.Undeleted))
							{
								if (null != modifiedRow)
								{
									modifiedRow[this.TxtBinTxtBinIdColumnName] = txtRow.TXTBINID;
									modifiedRow[this.TxtBinTxtBinTextColumnName] = txtRow.TXTBINTEXT;
									modifiedRow[this.TxtBinTxtBinClsColumnName] = txtRow.TXTBINCLS;
									
									changed = true;
								}
							}
							else
							{
								if (null != modifiedRow)
								{
									modifiedRow.Delete();
									changed = true;
								}
							}
							break;
					}
				}

				if (changed)
				{
					// Makes the view's edits final, so deleted rows leave the table and no row
					// stays marked as changed.
					this.txtBinTable.AcceptChanges();
				}

				return changed;
			}
			catch (Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
		}

		System.Data.DataTable ITxtBinFormShowTxtBinDomain.Source
		{
			get
			{
				return this.txtBinTable;
			}
		}

		string ITxtBinFormShowTxtBinDomain.TxtBinIdColumnName
		{
			get
			{
				return this.TxtBinTxtBinIdColumnName;
			}
		}
			
		string ITxtBinFormShowTxtBinDomain.TxtBinTextColumnName
		{
			get
			{
				return this.TxtBinTxtBinTextColumnName;
			}
		}
			
		string ITxtBinFormShowTxtBinDomain.TxtBinClsColumnName
		{
			get
			{
				return this.TxtBinTxtBinClsColumnName;
			}
		}

		#endregion
		
		#region ITxtBinFormUpdateTxtBinDomain Members
		
		/// <summary>
		/// Stages a deletion. It reads the record only if it is undeleted, merges it into
		/// mainDataSet and flags it Deleted, then loads the record's SAREATXTBIN rows and flags
		/// those too. If the record is missing or already deleted, nothing is loaded or changed and
		/// no error is raised.
		/// </summary>
		void ITxtBinFormUpdateTxtBinDomain.Delete(int txtBinId)
		{
			string methodWithInputParameters = string.Format("Delete({0})",
				txtBinId.ToString());
			Log.Write(methodWithInputParameters, Log.MessageType.Info, this);
			
			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(10101));
				
				DataTable table = this.LoadTxtBinTableRecord(txtBinId);
				if (table.Rows.Count != 0)
				{
					this.mainDataSet.Merge(table);
					table = null;

					SendInfoEventToInterface(DomainResourceManager.GetString(10102));
					MainDataSet.TXTBINRow txtBinRow = this.mainDataSet.TXTBIN.FindByTXTBINID(txtBinId);
					if (txtBinRow != null)
					{
						txtBinRow.DELFLAG = (short)DeletedState.Deleted;
					}

					DataTable sareaTxtBinTable = this.LoadSareaTxtBinTableRecords(txtBinId);
					if (sareaTxtBinTable.Rows.Count != 0)
					{
						this.mainDataSet.Merge(sareaTxtBinTable);
						sareaTxtBinTable = null;

						// Проход по всем записям таблицы SareaTxtBin и установка для
						// них статуса "Помечен на удаление"
						foreach (MainDataSet.SAREATXTBINRow sareaTxtBinRow in this.mainDataSet.SAREATXTBIN)
						{
							// mainDataSet.SAREATXTBIN can hold links of other records merged
							// earlier; only the links of this id are flagged.
							if (sareaTxtBinRow.TXTBINID != txtBinId) continue;
							sareaTxtBinRow.DELFLAG = (short)QuaneRen.MP2003.SAManager.Domain.
								DeletedState.Deleted;
						}
					}
				}
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}
			
		#endregion
		
		public override void ClearSource()
		{
			this.txtBinTable = null;
		}

		/// <summary>
		/// Clears both tables that Delete merges into.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.TXTBIN.Clear();
			this.mainDataSet.SAREATXTBIN.Clear();
		}
		
		/// <summary>
		/// Метод производит выборку со склада записей TxtBin для переданного TxtBinId
		/// </summary>
		/// <param name="txtBinId">Идентификатор TXTBIN</param>
		/// <returns>Выбранные данные</returns>
		private DataTable LoadTxtBinTableRecord(int txtBinId)
		{
			// The id is an int, so it goes in as digits. The DELFLAG = 0 filter is why Delete
			// skips records that are already deleted.
			string whereClause = string.Format("{0} = {1} AND {2} = 0",
				this.TxtBinTxtBinIdColumnName, 
				txtBinId.ToString(),
				this.TxtBinDelflagColumnName);

			return this.dbManager.GetDir(this.TxtBinTableName, whereClause, "", "", false);
		}

		/// <summary>
		/// Метод производит выборку со склада записей SareaTxtBin для переданного TxtBinId
		/// </summary>
		/// <param name="txtBinId">Идентификатор TXTBIN</param>
		/// <returns>Выбранные данные</returns>
		private DataTable LoadSareaTxtBinTableRecords(int txtBinId)
		{
			// Selects the link rows that carry this TXTBIN id in the link table's id column.
			string whereClause = string.Format("{0} = {1} AND {2} = 0",
				this.SareaTxtBinTxtBinIdColumnName, 
				txtBinId.ToString(),
				this.TxtBinDelflagColumnName);

			return this.dbManager.GetDir(this.SareaTxtBinTableName, whereClause, "", "", false);
		}
	}
}
