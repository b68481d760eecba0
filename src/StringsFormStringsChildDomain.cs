/*
 * Serves the text-constant list form. It counts and loads STRINGS rows filtered by delete flag and
 * an optional name prefix, and counts linked STRPROPERTY rows. It flags a chosen constant deleted
 * or restored by merging its row into the shared mainDataSet and changing DELFLAG there. The same
 * object implements the show, delete and restore facets, so they share stringsTable and
 * mainDataSet. UpdateSource later applies pending STRINGS changes from the ModificationManager
 * data set to the loaded list without another query, and errors are logged and rethrown.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	using System;
	using System.Data;
	using Log = QuaneRen.Globals.Log;

	/// <summary>
	/// Реализует операции доступа к db формой, которая выводит список текстовых констант,
	/// осуществляет поиск в этом списке, удаляет и восстанавливает выбранные
	/// текстовые константы.
	/// </summary>
	internal class StringsFormStringsChildDomain:ChildBaseDamain,
		IStringsFormStringsDomain,
		IStringsFormRestoreStringsDomain,
		IStringsFormDeleteStringsDomain,
		IStringsFormShowStringsDomain
	{
	#region Fields

		/// <summary>
		/// Объект взаимодействия с базой данных.
		/// </summary>
		private DBManager dbManager;

		/// <summary>
		/// Список текстовых констант.
		/// </summary>
		private DataTable stringsTable;

		/// <summary>
		/// Права, установленные для пользователя на объекте типа "Текстовые константы".
		/// </summary>
		private Permissions permissions;

	#endregion
		
	#region Constructors

		/// <summary>
		/// Wraps the user's rights for the text-constant object and starts with an empty list table
		/// named after STRINGS, so Source returns a table before the first load.
		/// </summary>
		public StringsFormStringsChildDomain
		(
			DBManager															dbManager,
			MainDataSet															mainDataSet,
			ICurrentSAUserPermissionsDomain										userPermissions
		):base( mainDataSet )
		{
			this.dbManager		= dbManager;

			this.permissions	= 
				new Permissions
				(
					userPermissions,
					QuaneRen.MP2003.Globals.UserPermission.PermissionObject.StringConstant
				);	

			this.stringsTable = new DataTable( this.StringsTableName );
		}
		
	#endregion

	#region IStringsFormStringsDomain Members
		
		//Проверяет, есть ли связанные с текстовой константой не удаленные записи в 
		//таблице STRPROPERTY.
		int IStringsFormStringsDomain.GetQuantityNotDeletedStrPropertyRecords(int stringId)
		{
			string eventDesrc =
				string.Format("GetQuantityNotDeletedStrPropertyRecords({0})", stringId.ToString());

			Log.Write
			(
				eventDesrc,
				Log.MessageType.Debug,
				this
			);
			
			try
			{
				// Counts only rows for this id whose delete flag is 0. Id 12 gives SELECT COUNT(*)
				// FROM <STRPROPERTY table> WHERE <string id column> = 12 AND <delflag column> = 0.
				string selectQuery = 
					string.Format
					(						
						"SELECT COUNT(*) " +	
						"FROM {0} " +	
						"WHERE {1} = {2} AND " +	
							  "{3} = 0", 
						this.StrPropertyTableName,							
						this.StrPropertyStringIdColumnName,
						stringId, 
						this.StrPropertyDelflagColumnName
					);

				return Convert.ToInt32( this.dbManager.GetScalar(selectQuery) );
			}
			catch (Exception ex)
			{		
				Log.Write(ex, this);

				throw;
			}
		}

		/// <summary>
		/// Builds the same filter as LoadData for the same flag and prefix and returns the matching
		/// row count, with no row limit applied.
		/// </summary>
		int IStringsFormStringsDomain.GetQuantityStringsRecords
			(bool loadDeletedRecords, string nameChars)
		{
			string eventDesrc =
				string.Format
				(
					"GetQuantityStringsRecords({0},{1})",
					loadDeletedRecords.ToString(),
					nameChars
				);			

			Log.Write
			(
				eventDesrc,
				Log.MessageType.Debug,
				this
			);

			// A null nameChars fails at Trim with a NullReferenceException, which is logged and
			// rethrown like any other error.
			try
			{	
				//Удаляем лишние пробелы с обоих концов строки.
				nameChars = nameChars.Trim();
				
				//Сдваиваем кавычли в строке, для того, чтобы корректно обработать поиск
				//по значению NAME, которое содержит кавычки.
				nameChars = nameChars.Replace("'","''");
				
				// The boolean becomes the DELFLAG value to match: true selects flagged rows (1),
				// false the others (0).
				int loadDeletedRecordsFlag;
				
				if ( loadDeletedRecords )
				{
					loadDeletedRecordsFlag = 1;
				}
				else
				{
					loadDeletedRecordsFlag = 0;
				}				

				string filter;
				
				// An empty prefix after trimming means no name filter; otherwise the name must
				// start with the prefix. For example, "  it's " becomes it''s, and the filter
				// reads <delflag> = 0 AND <name> LIKE 'it''s%'.
				if ( nameChars.Length == 0 )
				{
					filter = 
						string.Format
						(
							"{0} = {1}",
							this.StringsDelflagColumnName, 
							loadDeletedRecordsFlag.ToString()
						);				
				}
				else
				{
					filter =
						string.Format
						(
							"{0} = {1} AND {2} LIKE '{3}%'",
							this.StringsDelflagColumnName,
							loadDeletedRecordsFlag.ToString(),
							this.StringsStringNameColumnName,
							nameChars
						);				
				}				

				string query =
					string.Format
					(
						"SELECT COUNT(*) FROM {0} WHERE {1}",
						this.StringsTableName,
						filter						
					);					

				return Convert.ToInt32( this.dbManager.GetScalar(query) );
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);

				throw;
			}
		}

		IPermissions IStringsFormStringsDomain.IPermissions
		{
			get { return this.permissions; }
		}

		/// <summary>
		/// All three facets return this object, so they share stringsTable and mainDataSet.
		/// </summary>
		IStringsFormShowStringsDomain IStringsFormStringsDomain.IShowDomain
		{
			get { return this; }
		}
		
		IStringsFormDeleteStringsDomain IStringsFormStringsDomain.IDeleteDomain
		{
			get { return this; }
		}

		IStringsFormRestoreStringsDomain IStringsFormStringsDomain.IRestoreDoamin 
		{
			get { return this; }
		}
		
	#endregion

	#region IStringsFormShowStringsDomain member methods

		/// <summary>
		/// Discription see in the interface member <see cref="IStringsFormShowStringsDomain.LoadData"/>.
		/// </summary>
		int IStringsFormShowStringsDomain.LoadData
			(int quantity, bool showDeletedRecords, string nameChars)
		{
			string eventDesrc =
				string.Format
				(
					"LoadData({0},{1},{2})",
					quantity.ToString(),
					showDeletedRecords.ToString(),
					nameChars
				);

			Log.Write
			(
				eventDesrc,
				Log.MessageType.Debug,
				this
			);
			
			try
			{
				// Started goes out before the query and Finished in finally, so the form always
				// receives both events.
				this.SendDBEventToInterface( ChildBaseDamain.EventEnum.UpdatingWasStarted );
				
				this.SendInfoEventToInterface(DomainResourceManager.GetString(5953));

				// The prefix is trimmed and its quotes are doubled exactly as in
				// GetQuantityStringsRecords, so the count and the loaded rows use the same filter.
				nameChars = nameChars.Trim();

				nameChars = nameChars.Replace("'","''");
				
				string colums = 
					string.Format
					(
						"{0},{1},{2}",
						this.StringsStringIdColumnName,
						this.StringsStringValueColumnName,
						this.StringsStringNameColumnName						
					);

				int loadDeletedRecordsFlag;

				if ( showDeletedRecords )
					loadDeletedRecordsFlag = 1;
				else
					loadDeletedRecordsFlag = 0;
				

				string filter;
				
				if ( nameChars.Length == 0 )
				{
					filter = 
						string.Format
						(
							"{0} = {1}",
							this.StringsDelflagColumnName, 
							loadDeletedRecordsFlag.ToString()
						);				
				}
				else
				{
					filter =
						string.Format
						(
							"{0} = {1} AND {2} LIKE '{3}%'",
							this.StringsDelflagColumnName,
							loadDeletedRecordsFlag.ToString(),
							this.StringsStringNameColumnName,
							nameChars
						);				
				}				
				
				// Only placeholders 1 to 3 appear in the format, so the text is SELECT <columns>
				// FROM <table> WHERE <filter>; the quantity goes to GetDir separately through
				// LoadData(query, quantity).
				string query =
					string.Format
					(
						"SELECT {1} FROM {2} WHERE {3}",
						quantity.ToString(),
						colums, 
						this.StringsTableName,
						filter						
					);				
					
				// Returns the row count of the table that LoadData stored in stringsTable.
				return this.LoadData(query,quantity);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);

				throw;
			}
			finally
			{
				this.SendDBEventToInterface
					( ChildBaseDamain.EventEnum.UpdatingWasFinished );				
			}
		}

		/// <summary>
		/// Discription see in the interface member <see cref="IStringsFormShowStringsDomain.UpdateSource"/>.
		/// </summary>
		bool IStringsFormShowStringsDomain.UpdateSource()
		{
			Log.Write
			(
				"UpdateSource()",
				Log.MessageType.Debug,
				this
			);

			try
			{
				bool wasChanged = false;

				// GetChanges returns null when STRINGS in the ModificationManager data set has
				// nothing pending, and the early return then reports false.
				MainDataSet.STRINGSDataTable changesTable =
					(MainDataSet.STRINGSDataTable)
					ModificationManager.GetInstance().DataSet.STRINGS.GetChanges();						

				if ( changesTable == null || changesTable.Rows.Count == 0 ) return wasChanged;

				DataRow rowToInsert;
				foreach (MainDataSet.STRINGSRow changedRow in changesTable.Rows)
				{
					// Only Added and Modified rows change the list; other row states are passed
					// over.
					switch ( changedRow.RowState )
					{						
						case DataRowState.Added:
						
							// Added rows go straight into the list with their id, name and value,
							// and their delete flag is not checked.
							rowToInsert = this.stringsTable.NewRow();						

							rowToInsert[this.StringsStringIdColumnName] = 
								changedRow.STRINGID;

							rowToInsert[this.StringsStringNameColumnName] = 
								changedRow.STRINGNAME;

							rowToInsert[this.StringsStringValueColumnName] = 
								changedRow.STRINGVALUE;

							this.stringsTable.Rows.Add(rowToInsert);

							wasChanged = true;

							break;

						case DataRowState.Modified:
					
							// The Original version gives the delete flag as it was before the
							// pending change, so it can be compared with the current value.
							short originalDelflagValue = 
								(short)
								changedRow
								[this.StringsDelflagColumnName,DataRowVersion.Original];
					
							short changedDelflagValue = changedRow.DELFLAG;
							
							// Rows.Find needs a primary key on the list's id column. A constant
							// that is not in the current list yields null and leaves wasChanged
							// unchanged.
							DataRow rowToModify = 
								this.stringsTable.Rows.Find( changedRow.STRINGID );

							// A flag of 0 before and after means an edit, applied in place; any
							// other pair removes the row. For example, 0 to 1 after Delete drops
							// it from the active list, and 1 to 0 after Restore drops it from the
							// deleted list.
							if ( originalDelflagValue == 0 && changedDelflagValue == 0 )
							{
								if ( rowToModify != null ) 
								{
									rowToModify[this.StringsStringNameColumnName] = 
										changedRow.STRINGNAME;

									rowToModify[this.StringsStringValueColumnName] = 
										changedRow.STRINGVALUE;												

									wasChanged = true;
								}
							}
							else
							{
								if ( rowToModify != null )
								{
									rowToModify.Delete();
										
									wasChanged = true;
								}
							}
					
							break;
					}
				}

				// AcceptChanges commits the edits and physically removes deleted rows, so the list
				// holds no pending state.
				if ( wasChanged ) this.stringsTable.AcceptChanges();

				return wasChanged;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);

				throw;
			}
		}

		/// <summary>
		/// Discription see in the interface member <see cref="IStringsFormShowStringsDomain.Source"/>.
		/// </summary>
		DataTable IStringsFormShowStringsDomain.Source 
		{
			get { return this.stringsTable; }
		}

		/// <summary>
		/// Discription see in the interface member <see cref="IStringsFormShowStringsDomain.StringIdColumnName"/>.
		/// </summary>
		string IStringsFormShowStringsDomain.StringIdColumnName 
		{
			get
			{
				return this.StringsStringIdColumnName;
			}
		}

		/// <summary>
		/// Discription see in the interface member <see cref="IStringsFormShowStringsDomain.StringValueColumnName"/>.
		/// </summary>
		string IStringsFormShowStringsDomain.StringValueColumnName 
		{
			get
			{
				return this.StringsStringValueColumnName;
			}
		}

		/// <summary>
		///  Discription see in the interface member <see cref="IStringsFormShowStringsDomain.StringNameColumnName"/>.
		/// </summary>
		string IStringsFormShowStringsDomain.StringNameColumnName
		{
			get 
			{
				return this.StringsStringNameColumnName;
			}
		}
		
	#endregion

	#region IStringsFormDeleteStringsDomain member methods

		/// <summary>
		/// Flags one text constant deleted inside mainDataSet. The database is only read here, so
		/// the change stays pending in the data set.
		/// </summary>
		void IStringsFormDeleteStringsDomain.Delete(int stringId)
		{
			string eventDesrc =
				string.Format("Delete({0})", stringId.ToString());

			Log.Write
			(
				eventDesrc,
				Log.MessageType.Debug,
				this
			);

			DataTable deletedDataTemp = null;
			
			try
			{		
				this.SendInfoEventToInterface( DomainResourceManager.GetString(5951) );			

				string whereClause =
					string.Format
					(
						"{0} = {1} AND {2} = 0",	this.StringsStringIdColumnName,
													stringId.ToString(),
													this.StringsDelflagColumnName
					);

				deletedDataTemp = 
					this.dbManager.GetDir( this.StringsTableName, whereClause, "", "", false);

				// A constant that is already flagged or does not exist ends the call here, without
				// merging, a second status message or any flag change.
				if ( deletedDataTemp.Rows.Count == 0 ) return;

				// Merge copies the row into mainDataSet.STRINGS. The temporary table is cleared
				// now, and again in finally if a later step throws.
				this.mainDataSet.Merge(deletedDataTemp);

				deletedDataTemp.Clear();			

				
				this.SendInfoEventToInterface( DomainResourceManager.GetString(5952) );			
				
				MainDataSet.STRINGSRow deletedRow = 
					this.mainDataSet.STRINGS.FindBySTRINGID(stringId);

				if ( deletedRow != null ) deletedRow.DELFLAG = 1;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);

				throw;
			}
			finally
			{
				if ( deletedDataTemp != null ) deletedDataTemp.Clear();
			}
		}

	#endregion

	#region IStringsFormRestoreStringsDomain member methods

		/// <summary>
		/// Mirrors Delete: only a row whose flag is 1 in the database is merged, and its flag is
		/// then set back to 0 in mainDataSet.
		/// </summary>
		void IStringsFormRestoreStringsDomain.Restore( int stringId)
		{
			string eventDesrc =
				string.Format("Restore({0})", stringId.ToString());

			Log.Write
			(
				eventDesrc,
				Log.MessageType.Debug,
				this
			);

			DataTable restoredDataTemp = null;
			
			try
			{		
				this.SendInfoEventToInterface( DomainResourceManager.GetString(5951) );			

				string whereClause =
					string.Format
					(
						"{0} = {1} AND {2} = 1",	this.StringsStringIdColumnName,
													stringId.ToString(),
													this.StringsDelflagColumnName
					);

				restoredDataTemp = 
					this.dbManager.GetDir( this.StringsTableName, whereClause, "", "", false);

				// No flagged row with this id means nothing is merged and the second status
				// message is not sent.
				if ( restoredDataTemp.Rows.Count == 0 ) return;

				this.mainDataSet.Merge(restoredDataTemp);

				restoredDataTemp.Clear();			

				
				this.SendInfoEventToInterface( DomainResourceManager.GetString(5950) );			
				
				MainDataSet.STRINGSRow restoredRow = 
					this.mainDataSet.STRINGS.FindBySTRINGID(stringId);

				if ( restoredRow != null ) restoredRow.DELFLAG = 0;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);

				throw;
			}
			finally
			{
				if ( restoredDataTemp != null ) restoredDataTemp.Clear();
			}		
		}

	#endregion

	#region Override methods

		/// <summary>
		/// Empties the rows but keeps the table object until the next load replaces it.
		/// </summary>
		public override void ClearSource()
		{
			this.stringsTable.Clear();
		}
		
		/// <summary>
		/// Drops every STRINGS row in the shared data set, including flags set by Delete or Restore
		/// that are still pending.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.STRINGS.Clear();
		}		

	#endregion

	#region Private methods

		/// <summary>
		/// Выполняет загрузку данных в DataSet.
		/// </summary>
		/// <param name="query">Строка запроса к db.</param>
		/// <returns>Количество загруженных записей.</returns>
		private int	LoadData(string query)
		{
			string eventDesrc =
				string.Format("LoadData({0})", query);

			Log.Write
			(
				eventDesrc,
				Log.MessageType.Debug,
				this
			);

			// Loads with no row limit and replaces stringsTable with the returned table, so
			// earlier references to Source keep the old rows.
			this.stringsTable = this.dbManager.GetDir(query);

			this.stringsTable.TableName = StringsTableName;
			
			return this.stringsTable.Rows.Count;		
		}

		/// <summary>
		/// Выполняет загрузку данных в DataSet.
		/// </summary>
		/// <param name="query">Строка запроса к db.</param>
		/// <param name="topCount">Количество загружаемых записей.</param>
		/// <returns>Количество загруженных записей.</returns>
		private int LoadData(string query, int topCount)
		{
			string eventDesrc =
				string.Format("LoadData({0})", query);

			Log.Write
			(
				eventDesrc,
				Log.MessageType.Debug,
				this
			);

			// The GetDir overload receives the row limit. The new table replaces stringsTable and
			// takes the STRINGS table name, like the constructor's table.
			this.stringsTable = this.dbManager.GetDir(query, topCount);

			this.stringsTable.TableName = this.StringsTableName;
			
			return this.stringsTable.Rows.Count;
		}

	#endregion

	}
}
