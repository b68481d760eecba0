using System;
using System.Diagnostics;
using System.Data;
using QuaneRen.MP2003.Globals;
using Log = QuaneRen.Globals.Log;

namespace QuaneRen.MP2003.SAManager.Domain
{
	using Permission=QuaneRen.MP2003.Globals.UserPermission.Permission;
    using PermissionObject=QuaneRen.MP2003.Globals.UserPermission.PermissionObject;

	/// <summary>
	/// Описывает домен формы NumbersForm для работы с числами.
	/// </summary>
	internal class NumbersFormNumbersChildDomain: ChildBaseDamain, INumbersFormNumbersDomain,
		INumbersFormRestoreNumbersDomain,INumbersFormDeleteNumbersDomain,
		INumbersFormShowNumbersDomain
	{
		private DBManager dbManager;
		private DataTable numbersTable;
		private Permissions permissions;

		/// <summary>
		/// Permissions are always checked against PermissionObject.groupProperty, whichever number
		/// the form works with.
		/// </summary>
		public NumbersFormNumbersChildDomain(DBManager dbManager, MainDataSet mainDataSet,ICurrentSAUserPermissionsDomain userPermissions)
			:base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.permissions = new Permissions(userPermissions,PermissionObject.groupProperty);
			// The table starts with no columns. LoadData replaces this instance, so UpdateSource
			// can add rows only after a first load has supplied the columns.
			numbersTable = new DataTable(NumbersTableName);
		}

		#region Implement methods of INumbersFormNumbersDomain
		/// <summary>
		/// Counts only NumProperty rows with delflag 0 that point at numberId. numberId is an int,
		/// so it goes into the SQL text unquoted.
		/// </summary>
		int INumbersFormNumbersDomain.GetQuantityNotDeletedNumPropertyRecords(int numberId)
		{
			// Строим фразу для трейс - сообщения.
			string message = String.Format("GetQuantityNotDeletedNumPropertyRecords({0})",
				numberId.ToString());
			Log.Write(message,Log.MessageType.Trace,this);
			
			try
			{
				// Построим фразу для выборки и для самой выборки.
				string query = String.Format(
					"SELECT COUNT(*) FROM {0} WHERE {1} = {2} AND {3} = 0", 
					NumPropertyTableName,NumPropertyNumberIdColumnName,
					numberId, NumPropertyDelflagColumnName);
				
				return Convert.ToInt32(dbManager.GetScalar(query));
			}
			catch(Exception e)
			{
				// The bare throw keeps the original stack trace after logging. Every method here
				// follows this pattern.
				Log.Write(e, this);
				throw;
			}
		}

		/// <summary>
		/// This filter must stay identical to the one in LoadData so the count matches the rows a
		/// load returns.
		/// </summary>
		int INumbersFormNumbersDomain.GetQuantityNumbersRecords(bool loadDeletedRecords, 
			string nameChars)
		{
			// Строим фразу для трейс - сообщения.
			string message = String.Format("GetQuantityNumbersRecords({0},{1})",
				loadDeletedRecords.ToString(),nameChars);
			Log.Write(message,Log.MessageType.Trace,this);

			try
			{
				// Нужно будет выполнить более хитрый фильтр, т.к. 
				// храним "удаленную" информацию.
				nameChars = nameChars.Trim();
				// Doubling single quotes keeps the value inside the quoted LIKE literal, e.g.
				// O'Hara becomes O''Hara.
				nameChars = nameChars.Replace("'","''");

				// true selects only deleted rows (delflag 1), not deleted and active rows
				// together.
				int delflag = loadDeletedRecords ? 1 : 0;
				string nameCharsClause;

				// Проверяем, указано-ли имя для поиска.
				if (nameChars.Length == 0)
				{
					nameCharsClause = String.Format("{0} = {1}",
						NumbersDelflagColumnName, delflag.ToString());
				}
				else
				{
					// This is a prefix match: "ab" gives LIKE 'ab%'. A % or _ in nameChars keeps
					// its LIKE meaning.
					nameCharsClause = String.Format("{0} = {1} AND {2} LIKE '{3}%'",
						NumbersDelflagColumnName, delflag.ToString(), 
						NumbersNumberNameColumnName,nameChars);
				}

                // Построим фразу для выборки и для самой выборки.
				string query = String.Format("SELECT COUNT(*) FROM {0} WHERE {1}",NumbersTableName,nameCharsClause);
				
                return Convert.ToInt32(dbManager.GetScalar(query));
			}
			catch(Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}

		IPermissions INumbersFormNumbersDomain.IPermissions
		{
			get
			{
				return this.permissions;
			}
		}

		/// <summary>
		/// IShowDomain, IDeleteDomain and IRestoreDoamin all return this object, so they share one
		/// numbersTable.
		/// </summary>
		INumbersFormShowNumbersDomain INumbersFormNumbersDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		INumbersFormDeleteNumbersDomain INumbersFormNumbersDomain.IDeleteDomain
		{
			get
			{
				return this;
			}
		}

		INumbersFormRestoreNumbersDomain INumbersFormNumbersDomain.IRestoreDoamin
		{
			get
			{
				return this;
			}
		}
		
		
		#endregion
	
		#region Implement methods of INumbersFormShowNumbersDomain
		
		/// <summary>
		/// Loads at most quantity rows under the same delflag and prefix rules as
		/// GetQuantityNumbersRecords, and returns how many arrived.
		/// </summary>
		int INumbersFormShowNumbersDomain.LoadData(int quantity, bool showDeletedRecords, 
			string nameChars)
		{
			// Строим фразу для трейс - сообщения.
			string message = String.Format("LoadData({0},{1},{2})",
				quantity.ToString(),showDeletedRecords.ToString(),nameChars);
			Log.Write(message,Log.MessageType.Trace,this);
			try
			{
				// Every started event is paired with the finished event in finally, including when
				// the load throws.
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);

				

				SendInfoEventToInterface(DomainResourceManager.GetString(StringResourcesKeys.NumbersForm_Domain_LoadingText_1));
				//Loading data...
	

				// Нужно будет выполнить более хитрый фильтр, т.к. 
				// храним "удаленную" информацию.
				nameChars = nameChars.Trim();
				nameChars = nameChars.Replace("'","''");

				// Задаем набор выбираемых полей.
				string colunms = String.Format("{0},{1},{2}",
					NumbersNumberIdColumnName,NumbersNumberValueColumnName,
					NumbersNumberNameColumnName);


				int delflag = showDeletedRecords ? 1 : 0;
				string nameCharsClause;

				// Проверяем, указано-ли имя для поиска.
				if (nameChars.Length == 0)
				{
					nameCharsClause = String.Format("{0} = {1}",
						NumbersDelflagColumnName, delflag.ToString());
				}
				else
				{
					nameCharsClause = String.Format("{0} = {1} AND {2} LIKE '{3}%'",
						NumbersDelflagColumnName, delflag.ToString(), 
						NumbersNumberNameColumnName,nameChars);
				}

				// Построим фразу для выборки.
				string query = String.Format("SELECT {1} FROM {2} WHERE {3}",
					quantity.ToString(),colunms,NumbersTableName,nameCharsClause);

				// The row limit reaches the database layer through GetDir's topCount argument.
				return LoadData(query,quantity);
			}
			
			catch(Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
			}
		}

		/// <summary>
		/// Applies pending NUMBERS changes from ModificationManager to numbersTable without
		/// reloading. Returns true when rows were added, changed or removed.
		/// </summary>
		bool INumbersFormShowNumbersDomain.UpdateSource()
		{
			// Строим фразу для трейс - сообщения
			string message = "UpdateSource()";
			Log.Write(message,Log.MessageType.Trace,this);			
			
			try
			{
				// Будет ли нужно обновить список на форме.
				bool isNeedUpdateListView = false;

				// Получим все измененные строки.
				MainDataSet.NUMBERSDataTable numbersModificationDirs = (MainDataSet.NUMBERSDataTable)
					ModificationManager.GetInstance().DataSet.NUMBERS.GetChanges();

				// Проверим, есть ли вообще измененные данные.
				if( numbersModificationDirs == null || numbersModificationDirs.Rows.Count == 0)
				{
					// GetChanges returns null, not an empty table, when nothing has changed.
					return isNeedUpdateListView;
				}

				// Анализируем все измененные и добавленные
				// записи на предмет попадания их в текущий источник.
				DataRow sourceNewRow;
				// Only Added and Modified rows are handled. A soft delete or restore arrives here
				// as Modified with DELFLAG changed.
				foreach(MainDataSet.NUMBERSRow numbers in numbersModificationDirs.Rows)
				{
					DataRowState rowState = numbers.RowState;

					switch(rowState)
					{
						// Added rows are appended regardless of the name filter or delflag mode
						// the last LoadData used.
						case DataRowState.Added:
							// Создадим новую строку в источники данных.
							sourceNewRow = numbersTable.NewRow();
							sourceNewRow[NumbersNumberIdColumnName] = numbers.NUMBERID;
							sourceNewRow[NumbersNumberNameColumnName] = numbers.NUMBERNAME;
							sourceNewRow[NumbersNumberValueColumnName] = numbers.NUMBERVALUE;
							numbersTable.Rows.Add(sourceNewRow);
							isNeedUpdateListView = true;
							break;

						case DataRowState.Modified:
							// Получим Delflag до и после редактирования.
							short delflagOriginal = (short)numbers[NumbersDelflagColumnName,
								DataRowVersion.Original];
							short delflagCurrent = numbers.DELFLAG;

							// Получим запись из источника данных.
							DataRow sourceRowForModifing = numbersTable.Rows.Find(numbers.NUMBERID);

							// Теперь проанализируем на предмет попадания в источник данных.
							if (delflagOriginal == 0 && delflagCurrent == 0)
							{
								// Не деактивированная запись.
								if (sourceRowForModifing != null)
								{
									sourceRowForModifing[NumbersNumberNameColumnName] = 
										numbers.NUMBERNAME;
									sourceRowForModifing[NumbersNumberValueColumnName] = 
										numbers.NUMBERVALUE;
									isNeedUpdateListView = true;
								}
							}
							else
							{
								// Удаленная.
								if( sourceRowForModifing != null)
								{
									// Delete only marks the row; the AcceptChanges call below
									// removes it.
									sourceRowForModifing.Delete();
									isNeedUpdateListView = true;
								}
							}
							break;
					}
				}

				// Сделаем подверждение.
				if (isNeedUpdateListView)
				{
					// AcceptChanges drops deleted rows and leaves the rest Unchanged, so no
					// pending state carries into the next call.
					numbersTable.AcceptChanges();
				}

				return isNeedUpdateListView;
			}
			catch(Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}

		/// <summary>
		/// Returns the current instance. Each LoadData replaces it, so a caller holding an older
		/// reference will not see later loads.
		/// </summary>
		DataTable INumbersFormShowNumbersDomain.Source
		{
			get
			{
				return numbersTable;
			}
		}

		string INumbersFormShowNumbersDomain.NumberIdColumnName
		{
			get
			{
				return NumbersNumberIdColumnName;
			}
		}

		string INumbersFormShowNumbersDomain.NumberValueColumnName
		{
			get
			{
				return NumbersNumberValueColumnName;
			}
		}

		string INumbersFormShowNumbersDomain.NumberNameColumnName
		{
			get
			{
				return NumbersNumberNameColumnName;
			}
		}
		#endregion

		#region Implement methods of INumbersFormDeleteNumbersDomain

		/// <summary>
		/// Soft delete: loads the one active row with this id, merges it into mainDataSet and sets
		/// DELFLAG there. An id that is missing or already deleted changes nothing.
		/// </summary>
		void INumbersFormDeleteNumbersDomain.Delete(int numberId)
		{
			string message = String.Format("Delete({0})", numberId.ToString());
			Log.Write(message,Log.MessageType.Trace,this);
			// This local shadows the field, so the list source is left untouched.
			DataTable numbersTable = null;

			try
			{
				// Информационное сообщение о том, что мы начали удаление.
				SendInfoEventToInterface(DomainResourceManager.GetString(StringResourcesKeys.NumbersForm_Domain_DeletingText_1));
				//Deleting...

				// Данные получаем только по одной неудаленной записи, выбираемой по первичному ключу.
				// Построим запрос.
				string filter = String.Format("{0} = {1} AND {2} = 0",
					NumbersNumberIdColumnName, numberId.ToString(), 
					NumbersDelflagColumnName);

				numbersTable = dbManager.GetDir(NumbersTableName, filter, "", "", false);

				// Если ничего не загрузили, то больше ничего и делать не нужно.
				if(numbersTable.Rows.Count == 0)
				{
					return;
				}

				// The row must be merged first, because FindByNUMBERID searches only mainDataSet.
				mainDataSet.Merge(numbersTable); 
				numbersTable.Clear();

				// Информационное сообщение о том, что мы закончили удаление.
				SendInfoEventToInterface(DomainResourceManager.GetString(StringResourcesKeys.NumbersForm_Domain_DeletedText_1));
				//Deleted.

				// Запись в таблице всегда единственная.
				MainDataSet.NUMBERSRow deletedRow = mainDataSet.NUMBERS.FindByNUMBERID(numberId);
				if( deletedRow != null)
				{
					deletedRow.DELFLAG = 1;
				}
			}
			catch(Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				if( numbersTable != null)
					numbersTable.Clear();
			}
		}

		#endregion

		#region Implement methods of INumbersFormRestoreNumbersDomain

		/// <summary>
		/// Only a row with delflag 1 is loaded, and its DELFLAG is set back to 0 in mainDataSet.
		/// </summary>
		void INumbersFormRestoreNumbersDomain.Restore(int numberId)
		{
			string message = String.Format("Restore({0})", numberId.ToString());
			Log.Write(message,Log.MessageType.Trace,this);
			DataTable numbersTable = null;

			try
			{
				// Информационное сообщение о том, что мы начали востановление.
				SendInfoEventToInterface(DomainResourceManager.GetString(StringResourcesKeys.NumbersForm_Domain_DeletingText_1));
				//Deleting...

				// Данные получаем только по одной удаленной записи, выбираемой по первичному ключу.
				// Построим запрос.
				string filter = String.Format("{0} = {1} AND {2} = 1",
					NumbersNumberIdColumnName, numberId.ToString(), 
					NumbersDelflagColumnName);

				numbersTable = dbManager.GetDir(NumbersTableName, filter, "", "", false);

				// Если ничего не загрузили, то больше ничего и делать не нужно.
				if(numbersTable.Rows.Count == 0)
				{
					return;
				}

				mainDataSet.Merge(numbersTable); 
				numbersTable.Clear();

				// Информационное сообщение о том, что мы закончили востановление.
				SendInfoEventToInterface(DomainResourceManager.GetString(StringResourcesKeys.NumbersForm_Domain_RestoredText_1));
				//Restored in db.

				// Пометим запись как восстановленную.
				// Запись в таблице всегда единственная.
				MainDataSet.NUMBERSRow restoredRow = mainDataSet.NUMBERS.FindByNUMBERID(numberId);
				if( restoredRow != null)
				{
					restoredRow.DELFLAG = 0;
				}
			}
			catch(Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				if( numbersTable != null)
					numbersTable.Clear();
			}
		}

		#endregion
		
		#region Implementing of ISourceDomain interface

		/// <summary>
		/// Clear removes rows but keeps the columns and primary key, so UpdateSource can still add
		/// and find rows afterwards.
		/// </summary>
		public override void ClearSource()
		{
			numbersTable.Clear();
		}
        #endregion
		#region Implementing of IMainDataSetUserDomain interface

		/// <summary>
		/// Clear also drops the unsaved DELFLAG changes made by Delete and Restore.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.NUMBERS.Clear();
		}

		#endregion
		#region Others
		/// <summary>
		/// Осуществляет выборку данных.
		/// </summary>
		private int LoadData(string query)
		{
			// Строим фразу для трейс - сообщения.
			string message = String.Format("LoadData({0})", query);
			Log.Write(message,Log.MessageType.Trace,this);			

			// Загружаем данные.
			numbersTable = dbManager.GetDir(query);
			numbersTable.TableName = NumbersTableName;
            
			return numbersTable.Rows.Count;
		}

		/// <summary>
		/// Replaces numbersTable with a new instance, discarding rows added by UpdateSource. The
		/// name is reset so the source keeps NumbersTableName across loads.
		/// </summary>
		private int LoadData(string query,int topCount)
		{
			// Строим фразу для трейс - сообщения.
			string message = String.Format("LoadData({0})", query);
			Log.Write(message,Log.MessageType.Trace,this);			

			// Загружаем данные.
			numbersTable = dbManager.GetDir(query,topCount);
			numbersTable.TableName = NumbersTableName;
            
			return numbersTable.Rows.Count;
		}
		#endregion
	}

}
