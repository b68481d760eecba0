using System;
using System.Data;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for SDeptFormArtSDeptChildDomain.
	/// </summary>
	internal class SDeptFormArtSDeptChildDomain : ChildBaseDamain, ISDeptFormArtSDeptDomain, 
		ISDeptFormShowArtSDeptDomain, ISDeptFormUpdateArtSDeptDomain
	{
		#region Attributes

		private DBManager dbManager;

		private DataTable artSDeptTable;
		
		private string artSoldByWeight;

		private ServerConstraintsDomain serverConstraintsDomain;

		private int sDeptId;

		#endregion

		#region Constructor
		
		public SDeptFormArtSDeptChildDomain(DBManager dbManager, MainDataSet mainDataSet, ServerConstraintsDomain serverConstraintsDomain)
										  : base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.serverConstraintsDomain = serverConstraintsDomain;

			// Source returns this empty, named table until LoadData replaces it, so it is never
			// null before the first load.
			this.artSDeptTable = new DataTable();
			
			this.artSDeptTable.TableName = ArtSDeptTableName;

			this.artSoldByWeight = "soldByWeight";
		}
		
		#endregion

		#region ISDeptFormArtSDeptDomain Members

		ISDeptFormShowArtSDeptDomain ISDeptFormArtSDeptDomain.IShowDomain
		{
			get{ return this; }
		}

		ISDeptFormUpdateArtSDeptDomain ISDeptFormArtSDeptDomain.IUpdateDomain
		{
			get{ return this; }
		}

		#endregion
		
		#region ISDeptFormShowArtSDeptDomain Members
		
		/// <summary>
		/// Loads the articles linked to one department, joining the article table and the link
		/// table on the article id. Only rows where both the article and the link are not marked
		/// deleted are selected.
		/// </summary>
		void ISDeptFormShowArtSDeptDomain.LoadData(int sDeptId)
		{
			string methodName = string.Format("LoadData({0})", sDeptId.ToString());
			Log.Write(methodName, Log.MessageType.TraceInfo, this);		

			try
			{
				// The id is stored before the query runs, and UpdateSource filters link changes by
				// it. A failed load still leaves the new id in place.
				this.sDeptId = sDeptId;
				this.SendDBEventToInterface( EventEnum.UpdatingWasStarted );
				this.SendInfoEventToInterface( DomainResourceManager.GetString(550) );

				string selectColumns = string.Format
					( "{0}.{2},{0}.{3},{0}.{4},{1}.{5},{1}.{6},{1}.{7}"
					, ArtTableName
					, ArtSDeptTableName
					, this.ArtArtIdColumnName
					, this.ArtArtCodeColumnName
					, this.ArtArtNameColumnName
					, ArtSDeptKeyIdColumnName
					, ArtSDeptArtNumColumnName
					, ArtSDeptPackShelfLifeColumnName
					,artSoldByWeight
					);
				
				string whereCondition = string.Format
					( "{0}.{1} = {2} AND {0}.{4} = {3}.{5} AND "
					, ArtTableName
					, ArtDelflagColumnName
					, RecordDBDomain.NotDeleted
					, ArtSDeptTableName
					, this.ArtArtIdColumnName
					, ArtSDeptArtIdColumnName
					);

				whereCondition += string.Format
					( " {0}.{1} = {2} AND {0}.{3} = {4}"
					, ArtSDeptTableName
					, ArtSDeptSDeptIdColumnName
					, sDeptId.ToString()
					, ArtSDeptDelflagColumnName
					, RecordDBDomain.NotDeleted
					);
				
				string dbCommand = string.Format
					( "SELECT {0} FROM {1},{2} WHERE {3}"
					, selectColumns
					, ArtTableName
					, ArtSDeptTableName
					, whereCondition
					);

				artSDeptTable = this.dbManager.GetDir(dbCommand);
				// GetDir returns a new table, so the name is set again here. UpdateSource calls
				// Rows.Find with one article id value, so this table needs a single-column primary
				// key on that id; without one, Find throws.
				artSDeptTable.TableName = ArtSDeptTableName;
			}
      
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
      
			finally
			{
				// Runs on success and on failure, so every UpdatingWasStarted is matched by
				// UpdatingWasFinished.
				this.SendDBEventToInterface( EventEnum.UpdatingWasFinished );
			}
		}


		/// <summary>
		/// Метод обновляет выборку из движка данных в связи с изменением записей
		/// в движке данных. Выборка является проекцией динамического множества
		/// записей движка данных.
		/// </summary>
		/// <returns>
		/// True - если выборка изменилась, в противном случае false 
		/// </returns>
		bool ISDeptFormShowArtSDeptDomain.UpdateSource()
		{
			// Applies pending changes from the shared ModificationManager data set to the
			// projection without re-querying. GetChanges returns null when a table has nothing
			// pending, hence the null checks.
			Log.Write("UpdateSource()", Log.MessageType.TraceInfo, this);

			try
			{
				bool rez = false;

				MainDataSet.ARTDataTable changedArtTable = 
					(MainDataSet.ARTDataTable)ModificationManager.GetInstance().DataSet.ART.GetChanges();
				
				MainDataSet.ARTSDEPTDataTable changedArtSDeptTable = 
					(MainDataSet.ARTSDEPTDataTable)ModificationManager.GetInstance().DataSet.ARTSDEPT.GetChanges();

				DataRow newArtSDeptRow;

				if( changedArtTable != null)
				{
					foreach( MainDataSet.ARTRow artRow in changedArtTable )
					{
						switch( artRow.RowState)
						{
							case DataRowState.Modified :
								// Only articles already in the projection are touched; changes to
								// articles of other departments find no row and are ignored.
								DataRow modifyArtSDeptRow = artSDeptTable.Rows.Find(new Object[] {artRow.ARTID});
								if( modifyArtSDeptRow != null)
								{
									modifyArtSDeptRow.BeginEdit();
									//Пользователь данного клиента мог модифицировать запись...
									if( artRow.DELFLAG == RecordDBDomain.NotDeleted )
									{
										modifyArtSDeptRow[ArtArtCodeColumnName] = artRow.ARTCODE;
										modifyArtSDeptRow[ArtArtNameColumnName] = artRow.ARTNAME;
									}
									//Пользователь данного клиента мог удалить запись...
									else
									{
										modifyArtSDeptRow.Delete();
									}
									modifyArtSDeptRow.EndEdit();
									rez = true;
								}
								break;
						}//switch
					}//foreach
				}
				
				if( changedArtSDeptTable != null)
				{
					foreach( MainDataSet.ARTSDEPTRow artSDeptRow in changedArtSDeptTable )
					{
						// RowState is tested first because reading SDEPTID of a Deleted row
						// throws. Deleted rows then match no case below and are skipped.
						if( artSDeptRow.RowState != DataRowState.Deleted && artSDeptRow.SDEPTID != this.sDeptId )
							continue;
						switch( artSDeptRow.RowState)
						{
							case DataRowState.Added :
								// Prevents a duplicate key when the article is already shown.
								if( this.artSDeptTable.Rows.Find(artSDeptRow.ARTID) == null)
								{
									string whereCondition = string.Format
										( "{0} = {1} AND {2} = {3}"
										, ArtArtIdColumnName
										, artSDeptRow.ARTID.ToString()
										, ArtDelflagColumnName
										, RecordDBDomain.NotDeleted
										);
									// The article is fetched only if it is not marked deleted; if
									// nothing comes back, no row is added. Only id, code and name
									// are filled in.
									DataTable artTable = this.dbManager.GetDir
										( ArtTableName
										, whereCondition
										, ""
										, ""
										, false
										);
									//Если отсутствуют записи в выборке новых записей таблицы
									//АРТИКУЛ ПОСТАВЩИК, то обновлять таблицу артикулов не нужно
									if( artTable != null && artTable.Rows.Count != 0)
									{
										DataRow newArtRow = artTable.Rows[0];
										newArtSDeptRow = artSDeptTable.NewRow();
										newArtSDeptRow[ArtArtIdColumnName] = newArtRow[ArtArtIdColumnName];
										newArtSDeptRow[ArtArtCodeColumnName] = newArtRow[ArtArtCodeColumnName];
										newArtSDeptRow[ArtArtNameColumnName] = newArtRow[ArtArtNameColumnName];
										artSDeptTable.Rows.Add(newArtSDeptRow);
										rez = true;
									}
								}
								break;
						
							case DataRowState.Modified :
								// The Original version is needed to see the transition of the
								// flag. The cast requires the column to hold a short.
								short oldValue = (short)artSDeptRow[ArtSDeptDelflagColumnName, DataRowVersion.Original];
								short newValue = artSDeptRow.DELFLAG;
								//Запись была восстановлена, необходимо добавить запись в выборку
								if( oldValue == RecordDBDomain.Deleted && newValue == RecordDBDomain.NotDeleted)
								{
									string whereCondition = string.Format
										( "{0} = {1} AND {2} = {3}"
										, ArtArtIdColumnName
										, artSDeptRow.ARTID.ToString()
										, ArtDelflagColumnName
										, RecordDBDomain.NotDeleted
										);
									DataTable artTable = this.dbManager.GetDir
										( ArtTableName
										, whereCondition
										, ""
										, ""
										, false
										);
									if( artTable != null && artTable.Rows.Count != 0)
									{
										DataRow modifyArtRow = artTable.Rows[0];
										newArtSDeptRow = artSDeptTable.NewRow();
										newArtSDeptRow[ArtArtIdColumnName] = modifyArtRow[ArtArtIdColumnName];
										newArtSDeptRow[ArtArtCodeColumnName] = modifyArtRow[ArtArtCodeColumnName];
										newArtSDeptRow[ArtArtNameColumnName] = modifyArtRow[ArtArtNameColumnName];
										artSDeptTable.Rows.Add(newArtSDeptRow);
										rez = true;
									}
								}
								//Запись была удалена, необходимо удалить запись из выборки
								if( oldValue == RecordDBDomain.NotDeleted && newValue == RecordDBDomain.Deleted)
								{
									DataRow modifyArtSDeptRow = artSDeptTable.Rows.Find(artSDeptRow.ARTID);
									if( modifyArtSDeptRow != null)
									{
										modifyArtSDeptRow.BeginEdit();
										modifyArtSDeptRow.Delete();
										modifyArtSDeptRow.EndEdit();
										rez = true;
									}
								}
								break;
						}//switch
					}//foreach
				}

				//Если пользователь данного клиента не внес изменений в выборку, то не меняем её...
				if(rez)
				{
					// Commits rows deleted above out of the table and marks added rows Unchanged,
					// so later GetChanges calls on the projection do not report them.
					artSDeptTable.AcceptChanges();
				}

				return rez;
			}
			
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
		}

		
		DataTable ISDeptFormShowArtSDeptDomain.Source
		{
			get{ return artSDeptTable;}
		}
		
		string ISDeptFormShowArtSDeptDomain.ArtIdColumnName
		{
			get{ return ArtArtIdColumnName; }
		}

		string ISDeptFormShowArtSDeptDomain.ArtCodeColumnName
		{
			get{ return ArtArtCodeColumnName; }
		}

		string ISDeptFormShowArtSDeptDomain.ArtNameColumnName
		{
			get{ return ArtArtNameColumnName; }
		}

		string ISDeptFormShowArtSDeptDomain.KeyIdColumnName
		{
			get{ return ArtSDeptKeyIdColumnName; }
		}

		string ISDeptFormShowArtSDeptDomain.ArtNumColumnName
		{
			get{ return ArtSDeptArtNumColumnName; }
		}

		string ISDeptFormShowArtSDeptDomain.ShelfLifeColumnName
		{
			get{ return ArtSDeptPackShelfLifeColumnName; }
		}

		#endregion
		
		#region ISDeptFormUpdateArtSDeptDomain Members

		/// <summary>
		/// Rows go into the shared ARTSDEPT table. For 500 ids or fewer the caller must save; above
		/// that they are written at once. For example, 500 ids sets callSaveMethod to true, and 501
		/// writes directly. A duplicate id, or a pair already in the table, makes AddARTSDEPTRow
		/// fail.
		/// </summary>
		void ISDeptFormUpdateArtSDeptDomain.Add(int sDeptId, int[] artIds, out bool callSaveMethod)
		{
			string methodCaption = string.Format
				( "Add(Int32 sDeptId, Int32[] artIds, out Boolean callSaveMethod))"
				, sDeptId.ToString()
				);
			Log.Write(methodCaption, Log.MessageType.TraceInfo, this);

			try
			{
				this.SendInfoEventToInterface( DomainResourceManager.GetString(553) );
				
				//Добавить записи в ТАБЛИЦУ АРТИКУЛ ПОСТАВЩИК множества данных...
				foreach (int artId in artIds)
				{
					MainDataSet.ARTSDEPTRow newArtSDeptRow = this.mainDataSet.ARTSDEPT.NewARTSDEPTRow();
					newArtSDeptRow.ARTID = artId;
					newArtSDeptRow.SDEPTID = sDeptId;
					newArtSDeptRow.SetKEYIDNull();
					newArtSDeptRow.SetARTNUMNull();
					newArtSDeptRow.SetPACKSHELFLIFENull();
					newArtSDeptRow.UPDATENUM = 0;
					newArtSDeptRow.DELFLAG = RecordDBDomain.NotDeleted;
					this.mainDataSet.ARTSDEPT.AddARTSDEPTRow(newArtSDeptRow);
				}

				//Истанавливаем признак класса о необходимости вызова метода сохранения данных - save() 
				//в методе интерфейса...
				if( artIds.Length <= 500 )
				{
					callSaveMethod = true;
				}
				//Сохраняем изменения в таблице напрямую и интцилизируем данные множества...
				else
				{
					try
					{
						// The server policy check runs before the write, so a violation raises
						// ServerPolicyException and nothing is sent.
						this.ThrowConstraintException( this.mainDataSet.ARTSDEPT );
						this.dbManager.UpdateDir(this.mainDataSet.ARTSDEPT);
						callSaveMethod = false;
					}
					finally
					{
						// Clears the table whether or not the write succeeded, which also drops
						// any other pending ARTSDEPT changes.
						this.mainDataSet.ARTSDEPT.Clear();
					}
				}
			}
			
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
		}

		/// <summary>
		/// Above 500 ids, rows flagged deleted are built and written directly. Otherwise the
		/// existing links are loaded, merged and flagged, and the caller must save.
		/// </summary>
		void ISDeptFormUpdateArtSDeptDomain.Delete(int sDeptId, int[] artIds, out bool callSaveMethod)
		{
			
			string methodName = string.Format
				( "Delete(Int32 sDeptId, Int32[] artIds, out Boolean callSaveMethod)"
				, sDeptId.ToString()
				);
			Log.Write(methodName, Log.MessageType.TraceInfo, this);

			try
			{
				//Пометить на удаление записи в ТАБЛИЦУ АРТИКУЛ ПОСТАВЩИК множества данных...
				//Если удаляется большое количество записей, то целесообразней их сразу удалить из 
				//БД, чтобы не переполнить множество данных.
				if( artIds.Length > 500 )
				{
					try
					{
						foreach (int artId in artIds)
						{
							MainDataSet.ARTSDEPTRow newArtSDeptRow = this.mainDataSet.ARTSDEPT.NewARTSDEPTRow();
							newArtSDeptRow.ARTID = artId;
							newArtSDeptRow.SDEPTID = sDeptId;
							newArtSDeptRow.SetKEYIDNull();
							newArtSDeptRow.SetARTNUMNull();
							newArtSDeptRow.SetPACKSHELFLIFENull();
							newArtSDeptRow.UPDATENUM = 0;
							newArtSDeptRow.DELFLAG = RecordDBDomain.Deleted;
							this.mainDataSet.ARTSDEPT.AddARTSDEPTRow(newArtSDeptRow);
						}
						this.ThrowConstraintException( this.mainDataSet.ARTSDEPT );
						this.dbManager.UpdateDir(this.mainDataSet.ARTSDEPT);
						callSaveMethod = false;
					}
					finally
					{
						this.mainDataSet.ARTSDEPT.Clear();
					}
				}
				else
				{
					//Загружаем записи, которые нужно удалить...
					DataTable artSDepsTable = this.LoadArtSDeptRecords(sDeptId, artIds);
					
					//Объединяем загруженные записи в множество данных...
					this.mainDataSet.Merge(artSDepsTable);

					//Помечаем записи на удаление...
					foreach (int artId in artIds)
					{
						// The merged rows land in ARTSDEPT only because LoadArtSDeptRecords names
						// its table ArtSDeptTableName. Ids with no existing link are skipped.
						MainDataSet.ARTSDEPTRow arsSDeptRow = this.mainDataSet.ARTSDEPT.FindByARTIDSDEPTID(artId, sDeptId);
						if( arsSDeptRow != null )
							arsSDeptRow.DELFLAG = RecordDBDomain.Deleted;
					}

					//Истанавливаем признак о необходимости вызова метода сохранения данных - save() 
					//в методе интерфейса...
					callSaveMethod = true;
				}//else
			}
			
			catch(Exception exc)
			{
				Log.Write(exc, this);
				// Any failure discards every pending ARTSDEPT change, including the rows merged
				// above.
				this.mainDataSet.ARTSDEPT.Clear();
				throw;
			}
		}

		void ISDeptFormUpdateArtSDeptDomain.Modify(int artId, int sDeptId, int? artNum, int? keyId, int? shelfLife)
		{
			try
			{
				this.SendInfoEventToInterface( DomainResourceManager.GetString(3302) );

				// Looks up the pair in this window's own data set only.
				MainDataSet.ARTSDEPTRow artSDeptRow = this.mainDataSet.ARTSDEPT.FindByARTIDSDEPTID(artId, sDeptId);

				//Если отсутствует запись в нашем множестве данных, то необходимо её добавить, чтобы не переопределять
				//нулевые значения существующих записей в других множествах данных (в других окнах данного клиента).
				if( artSDeptRow == null)
				{
					// The new row carries only the keys and the flags; the three values are set
					// just below.
					artSDeptRow = this.mainDataSet.ARTSDEPT.NewARTSDEPTRow();
					artSDeptRow.ARTID = artId;
					artSDeptRow.SDEPTID = sDeptId;
					artSDeptRow.UPDATENUM = 0;
					artSDeptRow.DELFLAG = RecordDBDomain.NotDeleted;
					this.mainDataSet.ARTSDEPT.AddARTSDEPTRow(artSDeptRow);
				}

				//Если значение не передано, то удаляем его для того,
				//чтобы в записи о связи у поля было значение NULL
				if( artNum != null )
				{
					artSDeptRow.ARTNUM = (int)artNum;
				}
				else
				{
					artSDeptRow.SetARTNUMNull();
				}
			
				//Если значение не передано, то удаляем его для того,
				//чтобы в записи о связи у поля было значение NULL
				if( keyId != null )
				{
					artSDeptRow.KEYID = (int)keyId;
				}
				else
				{
					artSDeptRow.SetKEYIDNull();
				}

				//Если значение не передано, то удаляем его для того,
				//чтобы в записи о связи у поля было значение NULL
				if( shelfLife != null )
				{
					artSDeptRow.PACKSHELFLIFE = (int)shelfLife;
				}
				else
				{
					artSDeptRow.SetPACKSHELFLIFENull();
				}
			}
			
			catch(Exception exc)
			{
				Log.Write(exc, this);
				// Clears all pending ARTSDEPT changes on failure, not just this row.
				this.mainDataSet.ARTSDEPT.Clear();
				throw;
			}
		}

		#endregion

		#region ISModelDomain

		/// <summary>
		/// Метод для очистки deаactive объекта, который создаётся и
		/// инициализируется методом InitializeNewModelDomain
		/// </summary>
		public override void ClearSource()
		{
			// After this, Source returns null and UpdateSource would fail until LoadData runs
			// again.
			this.artSDeptTable = null;
		}

		/// <summary>
		/// Метод для очистки данных из таблиц типизированного множества данных,
		/// которые используются процессом. Вызов метода актуален для модели
		/// ассинхронного выполнения.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.ARTSDEPT.Clear();
		}

		#endregion

		#region Support routines

		/// <summary>
		/// Returns the not-deleted links of the given articles for one department. An empty id
		/// array runs no query and returns an empty table.
		/// </summary>
		private DataTable LoadArtSDeptRecords(int sDeptId, int[] artIds)
		{
			string methodCaption = string.Format
				( "LoadArtSDeptRecords({0},Int32[] artIds)"
				, sDeptId.ToString()
				);

			Log.Write(methodCaption, Log.MessageType.TraceInfo, this);
			
			int counter = 0;
			string artsCondition = string.Empty;
			char comma = ',';
			//Создать таблицу для записей о связи...
			DataTable artsSDepsTable = new DataTable(this.ArtSDeptTableName);

			//Для более эффективного использования памяти формируем запрос к БД
			//порциями, по 25 записей... (число эмпирическое)
			for(int i=0; i<artIds.Length; ++i)
			{
				int id = artIds[i];
				artsCondition += string.Format("{0}{1}", id.ToString(), comma.ToString());
				// The counter is checked before it is incremented, so the first batch holds 26 ids
				// and later ones 25. For example, 60 ids gives batches of 26, 25 and 9.
				if( counter == 25 || i == artIds.Length - 1 )
				{
					// Strips the trailing comma. Every batch holds at least one id, so a comma is
					// always present.
					artsCondition = artsCondition.Remove( artsCondition.LastIndexOf(comma) );

					string commandText = string.Format
						( "SELECT * FROM {0} WHERE {0}.{1} = {2} AND {0}.{3} IN({4}) AND {0}.{5} = {6}"
						, this.ArtSDeptTableName
						, this.ArtSDeptDelflagColumnName
						, RecordDBDomain.NotDeleted
						, this.ArtSDeptArtIdColumnName
						, artsCondition
						, this.ArtSDeptSDeptIdColumnName
						, sDeptId.ToString()
						);

					// The first merge gives the empty table its schema; later batches add rows.
					artsSDepsTable.Merge(this.dbManager.GetDir(commandText));
					// This name lets mainDataSet.Merge map the rows into ARTSDEPT.
					artsSDepsTable.TableName = ArtSDeptTableName;
					artsCondition = string.Empty;
					counter = 0;
				}//if
				++counter;
			}//for

			return artsSDepsTable;
		}
		
		private void ThrowConstraintException(DataTable table)
		{
			bool isConstraintsDisturbed;
			string constraintsDisturbingValues;
			serverConstraintsDomain.IsConstraintsDisturbed(table, out isConstraintsDisturbed, out constraintsDisturbingValues);
			if( isConstraintsDisturbed )
			{
				string messageText = DomainResourceManager.GetString
					( 5400 );
				// Resource 5400 must take the offending values as {0} and the table name as {1}.
				messageText = string.Format( messageText, constraintsDisturbingValues, table.TableName );
				
				throw new ServerPolicyException(messageText);
			}
		}

		#endregion
	}
}
