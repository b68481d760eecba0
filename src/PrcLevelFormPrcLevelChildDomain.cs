/*
 * Serves the price-level list form. It reads price-level rows from the database into a private
 * DataTable that the form shows, and counts linked SAREA and PACKPRC rows. It marks a price level
 * deleted or restored by merging rows into the shared mainDataSet and changing DELFLAG there. One
 * object implements every facet interface, so the show, delete and restore views share the same
 * list table and data set. UpdateSource later applies pending PRCLEVEL changes from the
 * ModificationManager data set to the list without a new query, and every failure is logged and
 * rethrown.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	using System;
	using System.Data;
	using Log = QuaneRen.Globals.Log;

	/// <summary>
	/// Реализует операции доступа к db формой, которая выводит список наценок,
	/// осуществляет поиск в этом списке, удаляет и восстанавливает выбранные
	/// наценки.
	/// </summary>
	internal class PrcLevelFormPrcLevelChildDomain:ChildBaseDamain,
		IPrcLevelFormDeletePrcLevelDomain,
		IPrcLevelFormShowPrcLevelDomain,
		IPrcLevelFormPrcLevelDomain,
		IPrcLevelFormRestorePrcLevelDomain
	{
	#region Fields

		/// <summary>
		/// Объект взаимодействия с базой данных.
		/// </summary>
		private DBManager	dbManager;

		/// <summary>
		/// Список наценок.
		/// </summary>
		private DataTable	prcLevelTable;

		/// <summary>
		/// Права, установленные для пользователя на объекте типа "Наценки".
		/// </summary>
		private Permissions permissions;

	#endregion
		
	#region Constructors

		/// <summary>
		/// Keeps the database manager and wraps the user's rights for the price-level object in a
		/// Permissions instance. It also starts with an empty list table named after the
		/// price-level table, so Source has a table before the first load.
		/// </summary>
		public PrcLevelFormPrcLevelChildDomain
		(
			DBManager															dbManager,
			MainDataSet															mainDataSet,
			ICurrentSAUserPermissionsDomain userPermissions
		):base( mainDataSet )
		{
			this.dbManager		= dbManager;

			this.permissions	= 
				new Permissions
				(
					userPermissions,
					QuaneRen.MP2003.Globals.UserPermission.PermissionObject.PriceLevel
				);	

			this.prcLevelTable = new DataTable( this.PrcLevelTableName );
		}
		
	#endregion

	#region IPrcLevelFormPrcLevelDomain Members

		/// <summary>
		/// Built once in the constructor, so every read returns the same Permissions instance.
		/// </summary>
		IPermissions	IPrcLevelFormPrcLevelDomain.IPermissions
		{
			get { return this.permissions; }
		}

		/// <summary>
		/// Проверяет, есть ли связанные с наценкой не удаленные записи в 
		/// таблице SAREA.
		/// </summary>
		int	IPrcLevelFormPrcLevelDomain.GetNumberNotDeletedSareaRecords
			(int prcLevelId)
		{
			string eventDesrc =
				string.Format
				(
					"GetNumberNotDeletedSareaRecords({0})",
					prcLevelId.ToString()
				);

			Log.Write
			(
				eventDesrc,
				Log.MessageType.Debug,
				this
			);

			try
			{
				// Counts only rows for this price level whose delete flag is 0. For id 7 the text
				// reads SELECT COUNT(*) FROM <SAREA table> WHERE <price-level column> = 7 AND
				// <delflag column> = 0, so rows already flagged 1 are not counted.
				string selectQuery = 
					string.Format
					(	
						"SELECT COUNT(*) " +
						"FROM {0} " +			
						"WHERE {1} = {2} AND " +
						"{3} = 0",
						SareaTableName,
						this.SareaPrcLevelIdColumnName,
						prcLevelId.ToString(),
						this.SareaDelflagColumnName
					);

				// COUNT(*) comes back as an object, and Convert.ToInt32 turns it into the result,
				// which is 0 when no active row refers to the price level.
				return Convert.ToInt32( this.dbManager.GetScalar(selectQuery) );
			}
			catch (Exception ex)
			{		
				Log.Write(ex, this);

				// A bare throw keeps the original stack trace after logging, so the caller still
				// receives the failure.
				throw;
			}
		}

		/// <summary>
		/// Проверяет, есть ли связанные с наценкой не удаленные записи в 
		/// таблице PACKPRC.
		/// </summary>
		int IPrcLevelFormPrcLevelDomain.GetNumberNotDeletedPackPrcRecords
			(int prcLevelId)
		{
			string eventDesrc =
				string.Format
				(
					"GetNumberNotDeletedPackPrcRecords({0})",
					prcLevelId.ToString()
				);				

			Log.Write
			(
				eventDesrc,
				Log.MessageType.Debug,
				this
			);					

			try
			{
				// Same count as the SAREA check, but against PACKPRC and its own price-level and
				// delete-flag columns.
				string selectQuery = 
					string.Format
					(					
						"SELECT COUNT(*) " +		
						"FROM {0} " +
						"WHERE {1} = {2} AND " +
						"{3} = 0",
						this.PackPrcTableName,						
						this.PackPrcPrcLevelIdColumnName,
						prcLevelId.ToString(),
						this.PackPrcDelflagColumnName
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
		/// The show, delete and restore facets are all this object, so they work on the same
		/// prcLevelTable and mainDataSet.
		/// </summary>
		IPrcLevelFormShowPrcLevelDomain	IPrcLevelFormPrcLevelDomain.IShowDomain
		{
			get { return this; }
		}
		
		IPrcLevelFormDeletePrcLevelDomain	IPrcLevelFormPrcLevelDomain.IDeleteDomain
		{
			get { return this; }
		}

		IPrcLevelFormRestorePrcLevelDomain IPrcLevelFormPrcLevelDomain.IRestoreDomain
		{
			get { return this; }
		}

	#endregion

	#region IPrcLevelFormShowPrcLevelDomain member methods

		/// <summary>
		/// Replaces the list with every price level whose delete flag is 0, sorted by key.
		/// </summary>
		void IPrcLevelFormShowPrcLevelDomain.LoadNotDeletedData()
		{
			Log.Write
			(
				"LoadNotDeletedData()",
				Log.MessageType.Debug,
				this
			);				

			try
			{
				// Started is sent before any database work and Finished in the finally block, so
				// the form gets a matching pair even when the query throws.
				this.SendDBEventToInterface
				(
					ChildBaseDamain.EventEnum.UpdatingWasStarted
				);					

				this.SendInfoEventToInterface( DomainResourceManager.GetString(5750) );
				
				string selectedColumns =
					string.Format
					(					
						"{0}," +
						"{1}," +
						"{2}",
						this.PrcLevelPrcLevelIdColumnName,						
						this.PrcLevelPrcLevelNameColumnName,
						this.PrcLevelPrcLevelKeyColumnName
					);

				// Holds the WHERE condition together with the ORDER BY, e.g. <delflag> = 0 ORDER
				// BY <key>, and the next format appends it after WHERE.
				string orderBy = 
					string.Format
					(
						"{0} = 0 ORDER BY {1}", 
						this.PrcLevelDelflagColumnName, 
						this.PrcLevelPrcLevelKeyColumnName
					);
						
				string query = 
					string.Format
					(
						"SELECT {0} FROM {1} WHERE {2}", 
						selectedColumns,						
						this.PrcLevelTableName,
						orderBy
					);
			
				// GetDir returns a new table, so Source yields a different object after each load,
				// and any holder of the old reference keeps the old rows.
				this.prcLevelTable = this.dbManager.GetDir(query);						
					
				// The name is set back to the price-level table name, matching the table built in
				// the constructor.
				this.prcLevelTable.TableName = this.PrcLevelTableName;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);

				throw;
			}
			finally
			{
				this.SendDBEventToInterface
				(
					ChildBaseDamain.EventEnum.UpdatingWasFinished
				);	
			}
		}

		/// <summary>
		/// Discription see on the <see cref="IPrcLevelFormShowPrcLevelDomain.LoadDeletedData"/> 
		/// interface method.
		/// </summary>
		void IPrcLevelFormShowPrcLevelDomain.LoadDeletedData()
		{
			Log.Write
			(
				"LoadNotDeletedData()",
				Log.MessageType.Debug,
				this
			);							

			try
			{
				this.SendDBEventToInterface
				(
					ChildBaseDamain.EventEnum.UpdatingWasStarted
				);					

				this.SendInfoEventToInterface( DomainResourceManager.GetString(5750) );
				
				string selectedColumns =
					string.Format
					(					
						"{0}," +
						"{1}," +
						"{2}",
						this.PrcLevelPrcLevelIdColumnName,						
						this.PrcLevelPrcLevelNameColumnName,
						this.PrcLevelPrcLevelKeyColumnName
					);

				// Differs from LoadNotDeletedData only in this condition: rows with delete flag 1,
				// still ordered by key.
				string orderBy = 
					string.Format
					(
						"{0} = 1 ORDER BY {1}", 
						this.PrcLevelDelflagColumnName, 
						this.PrcLevelPrcLevelKeyColumnName
					);
						
				string query = 
					string.Format
					(
						"SELECT {0} FROM {1} WHERE {2}", 
						selectedColumns,						
						this.PrcLevelTableName,
						orderBy
					);
			
				this.prcLevelTable = this.dbManager.GetDir(query);						
					
				this.prcLevelTable.TableName = this.PrcLevelTableName;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);

				throw;
			}
			finally
			{
				this.SendDBEventToInterface
				(
					ChildBaseDamain.EventEnum.UpdatingWasFinished
				);	
			}						
		}

		/// <summary>
		/// Applies pending PRCLEVEL changes to the loaded list without querying the database, and
		/// returns true only if the list was altered.
		/// </summary>
		bool	IPrcLevelFormShowPrcLevelDomain.UpdateSource()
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

				// GetChanges returns null when the table has no pending rows, which is why the
				// next line checks for null as well as for zero rows.
				MainDataSet.PRCLEVELDataTable changesTable =
					(MainDataSet.PRCLEVELDataTable)
					ModificationManager.GetInstance().DataSet.PRCLEVEL.GetChanges();						

				if ( changesTable == null || changesTable.Rows.Count == 0 ) return wasChanged;

				DataRow rowToInsert;
				foreach (MainDataSet.PRCLEVELRow changedRow in changesTable.Rows)
				{													
					// Only Added and Modified rows are handled; rows in any other state, such as
					// Deleted, leave the list as it is.
					switch ( changedRow.RowState )
					{						
						case DataRowState.Added:
						
							// A new price level is appended with only the id, name and key columns
							// that the list holds.
							rowToInsert = this.prcLevelTable.NewRow();						

							rowToInsert[this.PrcLevelPrcLevelIdColumnName] = 
								changedRow.PRCLEVELID;

							rowToInsert[this.PrcLevelPrcLevelNameColumnName] = 
								changedRow.PRCLEVELNAME;

							rowToInsert[this.PrcLevelPrcLevelKeyColumnName] = 
								changedRow.PRCLEVELKEY;

							this.prcLevelTable.Rows.Add(rowToInsert);
							
							wasChanged = true;
	
							break;

						case DataRowState.Modified:
					
							// The Original version of DELFLAG shows the flag as it was before the
							// pending change, so it can be compared with the current one.
							short originalDelflagValue = 
								(short)
								changedRow
								[this.PrcLevelDelflagColumnName,DataRowVersion.Original];
					
							short changedDelflagValue = changedRow.DELFLAG;			

							// Rows.Find needs a primary key on the list table's id column. A price
							// level that is not in the list yields null and is skipped.
							DataRow rowToModify = 
								this.prcLevelTable.Rows.Find
								(
									changedRow.PRCLEVELID
								);

							if ( rowToModify != null ) 
							{
								// If the flag is 0 both before and after, the name and key are
								// updated in place; any other pair removes the row. For example, 0
								// to 1 after Delete drops it from the active list, and 1 to 0
								// after Restore drops it from the deleted list.
								if ( originalDelflagValue == 0 && changedDelflagValue == 0 )
								{
									rowToModify[this.PrcLevelPrcLevelNameColumnName] = 
										changedRow.PRCLEVELNAME;

									rowToModify[this.PrcLevelPrcLevelKeyColumnName] = 
										changedRow.PRCLEVELKEY;									

									wasChanged = true;
								}
								else
								{
									rowToModify.Delete();
										
									wasChanged = true;
								}
							}
					
							break;
					}
				}

				// AcceptChanges commits the edits and physically removes the rows marked by
				// Delete, so the list carries no pending state of its own.
				if ( wasChanged ) this.prcLevelTable.AcceptChanges();

				return wasChanged;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);

				throw;
			}
		}

		DataTable	IPrcLevelFormShowPrcLevelDomain.Source 
		{
			get { return this.prcLevelTable; }
		}

		string IPrcLevelFormShowPrcLevelDomain.PrcLevelIdColumnName
		{
			get
			{
				return  this.PrcLevelPrcLevelIdColumnName;
			}
		}
		
		string IPrcLevelFormShowPrcLevelDomain.PrcLevelNameColumnName
		{
			get 
			{
				return this.PrcLevelPrcLevelNameColumnName;
			}
		}

		string	IPrcLevelFormShowPrcLevelDomain.PrcLevelKeyColumnName
		{
			get 
			{
				return this.PrcLevelPrcLevelKeyColumnName;
			}
		}

	#endregion

	#region IPrcLevelFormDeletePrcLevelDomain member methods

		/// <summary>
		/// Pulls the rows tied to the price level into mainDataSet and sets their delete flag to 1
		/// there. The database is only read here, so the flags remain pending changes in the data
		/// set.
		/// </summary>
		void IPrcLevelFormDeletePrcLevelDomain.Delete(int prcLevelId)
		{
			string eventDesrc =
				string.Format("Delete({0})", prcLevelId.ToString());

			Log.Write
			(
				eventDesrc,
				Log.MessageType.Debug,
				this
			);

			DataTable deletedDataTemp = null;
			
			try
			{		
				this.SendInfoEventToInterface( DomainResourceManager.GetString(5751) );			

				// This first read targets the SAREAPRC table but filters by the PRCLEVEL id and
				// delete-flag column names, so SAREAPRC must have columns with those names.
				string whereClause =
					string.Format
					(
						"{0} = {1} AND {2} = 0",	this.PrcLevelPrcLevelIdColumnName,
													prcLevelId.ToString(),
													this.PrcLevelDelflagColumnName
					);

				deletedDataTemp = 
					this.dbManager.GetDir
					(	
						this.SareaPrcTableName,
						whereClause,"","",false
					);

				// Merge copies the fetched rows into the matching table of mainDataSet. The
				// temporary table is cleared right after, and again in finally in case a later
				// step throws.
				this.mainDataSet.Merge(deletedDataTemp);

				deletedDataTemp.Clear();

				whereClause =
					string.Format
					(
						"{0} = {1} AND {2} = 0",	this.SareaPrcLevelIdColumnName,
													prcLevelId.ToString(),
													this.SareaDelflagColumnName
					);

				deletedDataTemp = 
					this.dbManager.GetDir( this.SareaTableName,whereClause,"","",false );

				this.mainDataSet.Merge(deletedDataTemp);

				deletedDataTemp.Clear();

				whereClause =
					string.Format
					(
						"{0} = {1} AND {2} = 0",	this.PrcLevelPrcLevelIdColumnName,
													prcLevelId.ToString(),
													this.PrcLevelDelflagColumnName
					);

				deletedDataTemp = 
					this.dbManager.GetDir
					(	
						this.PrcLevelTableName,
						whereClause,"","",false
					);			
		
				this.mainDataSet.Merge(deletedDataTemp);

				deletedDataTemp.Clear();			

				
				this.SendInfoEventToInterface( DomainResourceManager.GetString(5752) );			

				// The flag is set on all rows these two mainDataSet tables hold at this point,
				// whichever call put them there.
				foreach (MainDataSet.SAREAPRCRow changedRow in this.mainDataSet.SAREAPRC)
				{
					changedRow.DELFLAG = 1;
				}
											
				foreach (MainDataSet.SAREARow changedRow in this.mainDataSet.SAREA)
				{
					changedRow.DELFLAG = 1;
				}
				
				// Find returns null when mainDataSet holds no PRCLEVEL row with this id, and the
				// flag is then left alone.
				MainDataSet.PRCLEVELRow deletedRow = 
					this.mainDataSet.PRCLEVEL.FindByPRCLEVELID(prcLevelId);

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

		/// <summary>
		/// Only the PRCLEVEL row is restored; SAREA and SAREAPRC rows flagged by Delete keep their
		/// flag.
		/// </summary>
		void IPrcLevelFormRestorePrcLevelDomain.Restore(int prcLevelId)
		{
			string eventDesrc =
				string.Format("Restore({0})", prcLevelId.ToString());

			Log.Write
			(
				eventDesrc,
				Log.MessageType.Debug,
				this
			);

			DataTable restoredDataTemp = null;
			
			try
			{		
				this.SendInfoEventToInterface( DomainResourceManager.GetString(5751) );			

				string whereClause =
					string.Format
					(
						"{0} = {1} AND {2} = 1",	this.PrcLevelPrcLevelIdColumnName,
													prcLevelId.ToString(),
													this.PrcLevelDelflagColumnName
					);

				restoredDataTemp = 
					this.dbManager.GetDir
					(	
						this.PrcLevelTableName,
						whereClause,"","",false
					);				

				// A price level that is not flagged deleted in the database, or does not exist,
				// ends the call here with nothing merged and no second status message.
				if ( restoredDataTemp.Rows.Count == 0 ) return;

				this.mainDataSet.Merge(restoredDataTemp);

				restoredDataTemp.Clear();			

				
				this.SendInfoEventToInterface( DomainResourceManager.GetString(5753) );			
				
				MainDataSet.PRCLEVELRow restoredRow = 
					this.mainDataSet.PRCLEVEL.FindByPRCLEVELID(prcLevelId);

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
		/// Empties the rows but keeps the same table object, so Source still returns the current
		/// instance.
		/// </summary>
		public override void ClearSource()
		{
			this.prcLevelTable.Clear();
		}
		
		/// <summary>
		/// Clears the three mainDataSet tables that Delete and Restore merge into, dropping any
		/// pending flag changes they hold.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.PRCLEVEL.Clear();
			this.mainDataSet.SAREA.Clear();
			this.mainDataSet.SAREAPRC.Clear();
		}

	#endregion
	}
}
