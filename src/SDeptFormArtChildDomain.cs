/*
 * Loads the non-deleted articles of one group into a DataView that carries an extra integer sign
 * column, soldByWeight, which starts at 0 for every row. LoadDataAndSignData then sets the sign to
 * 1 for articles linked to a given SDept and filters the view to rows with 0, so the view lists
 * only the unlinked articles of the group. SetSignOfSdept flips the sign for chosen ids
 * afterwards. UpdateSource folds pending ART changes from the ModificationManager data set into
 * the loaded table, using loadedGrpId, which each load records, to accept new rows.
 */
using System;
using System.Data;
using System.Text;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for SDeptFormArtChildDomain.
	/// </summary>
	internal class SDeptFormArtChildDomain : ChildBaseDamain, ISDeptFormArtDomain, ISDeptFormShowArtDomain
	{
		#region Attributes

		private DBManager dbManager;

		/// <summary>
		/// Each load replaces this view. It starts as a view over an empty table so Source is not
		/// null before the first load, and ClearSource sets it to null.
		/// </summary>
		private DataView artSource;

		/// <summary>
		/// Name of the added column holding the 0/1 sign that SetSignOfSdept writes and the row
		/// filter tests.
		/// </summary>
		private string artSoldByWeightColumnName;

		/// <summary>
		/// Group of the last load; UpdateSource adds a new article only when its group equals this
		/// value.
		/// </summary>
		private int loadedGrpId;

		#endregion

		#region Constructor

		public SDeptFormArtChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
		{
			this.dbManager = dbManager;

			this.artSource = new System.Data.DataView(new DataTable(ArtTableName));

			this.artSoldByWeightColumnName = "soldByWeight";
		}
  
		#endregion

		#region ISDeptFormArtDomain Members
  
		ISDeptFormShowArtDomain ISDeptFormArtDomain.IShowDomain
		{
			get{ return this; }
		}

		#endregion

		#region ISDeptFormShowArtDomain Members

		void ISDeptFormShowArtDomain.LoadData(int grpId)
		{
			string methodCaption = string.Format
				( "LoadData({0})"
				, grpId.ToString()
				);
			Log.Write(methodCaption, Log.MessageType.TraceInfo, this);
			this.loadedGrpId = grpId;

			try
			{				
				// Paired with the finished event in finally, so listeners see the end even when
				// the query throws.
				this.SendDBEventToInterface( EventEnum.UpdatingWasStarted );
				this.SendInfoEventToInterface( DomainResourceManager.GetString(500) );
      
				// Besides id, code and name, the query returns a literal 0 as the sign column, so
				// every article starts unmarked.
				string selectColumns = string.Format
					( "{0},{1},{2},0 as {3}"
					, ArtArtIdColumnName
					, ArtArtCodeColumnName
					, ArtArtNameColumnName
					, artSoldByWeightColumnName
					);
				// For group 7 this keeps rows whose group column equals 7 and whose deletion flag
				// equals RecordDBDomain.NotDeleted.
				string whereCondition = string.Format
					( "{0} = {1} AND {2} = {3}"
					, ArtGrpIdColumnName
					, grpId.ToString()
					, ArtDelflagColumnName
					, RecordDBDomain.NotDeleted
					);
				string dbCommand = string.Format
					( "SELECT {0} FROM {1} WHERE {2}"
					, selectColumns
					, ArtTableName
					, whereCondition
					);

				DataTable sourceTemp = dbManager.GetDir(dbCommand);
				// Clearing ReadOnly lets SetSignOfSdept write the sign into the column returned
				// for the literal.
				sourceTemp.Columns[artSoldByWeightColumnName].ReadOnly = false;
				sourceTemp.TableName = ArtTableName;

				// A new view carries no row filter, so after LoadData every loaded article is
				// visible.
				this.artSource = new DataView(sourceTemp);
      
			}
      
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
      
			finally
			{
				this.SendDBEventToInterface( EventEnum.UpdatingWasFinished );
			}
		}
      
		void ISDeptFormShowArtDomain.LoadDataAndSignData(int grpId, int? sDeptId)
		{
			string methodCaption = string.Format
				( "LoadDataExcludeDataFromSDept({0},{1})"
				, grpId.ToString()
				, sDeptId == null? "null" : sDeptId.ToString()
				);
			Log.Write(methodCaption, Log.MessageType.TraceInfo, this);
			this.loadedGrpId = grpId;

			try
			{				
				this.SendDBEventToInterface( EventEnum.UpdatingWasStarted );
				this.SendInfoEventToInterface( DomainResourceManager.GetString(500) );
				
				string selectColumns = string.Format
					( "{0},{1},{2},0 as {3}"
					, ArtArtIdColumnName
					, ArtArtCodeColumnName
					, ArtArtNameColumnName
					, artSoldByWeightColumnName
					);
				string whereCondition = string.Format
					( "{0} = {1} AND {2} = {3}"
					, ArtGrpIdColumnName
					, grpId.ToString()
					, ArtDelflagColumnName
					, RecordDBDomain.NotDeleted
					);
				string dbCommand = string.Format
					( "SELECT {0} FROM {1} WHERE {2}"
					, selectColumns
					, ArtTableName
					, whereCondition
					);

				DataTable sourceTemp = dbManager.GetDir(dbCommand);
				sourceTemp.Columns[artSoldByWeightColumnName].ReadOnly = false;
				sourceTemp.TableName = ArtTableName;

				this.artSource = new DataView(sourceTemp);
				
				// With no articles or a null sDeptId no link rows are read, nothing is marked, and
				// the filter below keeps every row.
				if( sourceTemp.Rows.Count != 0 && sDeptId != null)
				{
					whereCondition = string.Format
						( "{0} = {1} AND {2} = {3}"
						, ArtSDeptDelflagColumnName
						, RecordDBDomain.NotDeleted
						, ArtSDeptSDeptIdColumnName
						, sDeptId
						);

					DataTable artSDeptTable = dbManager.GetDir
						( ArtSDeptTableName
						, whereCondition
						, ""
						, ""
						, false
						);
					// Link ids that are not in this group's table are skipped, because Find
					// returns null for them.
					this.SetSignOfSdept( artSDeptTable.Rows, true );
				}

				// Marked rows stay in the table but drop out of the view; setting a sign back to 0
				// makes them visible again.
				artSource.RowFilter = string.Format
					( "{0} = 0"
					, artSoldByWeightColumnName
					);
			}
      
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
      
			finally
			{
				this.SendDBEventToInterface( EventEnum.UpdatingWasFinished );
			}
		}

		void ISDeptFormShowArtDomain.SetSignOfSdept(int[] artIds, bool artIsAssociatedWithSdept)
		{
			string methodCaption = string.Format
				( "Int32[] artIds,{0})"
				, artIsAssociatedWithSdept.ToString()
				);
			Log.Write(methodCaption, Log.MessageType.TraceInfo, this);

			try
			{
				// The int[] overload applies the sign to each id in turn.
				this.SetSignOfSdept(artIds, artIsAssociatedWithSdept);
			}

			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
			
		}

		/// <summary>
		/// Метод обновляет выборку из базы данных в связи с изменением записей
		/// в движке данных. Выборка является проекцией динамического множества
		/// записей движка данных.
		/// </summary>
		/// <returns>
		/// True - если выборка изменилась, в противном случае false 
		/// </returns>
		bool ISDeptFormShowArtDomain.UpdateSource()
		{
			Log.Write("UpdateSource()", Log.MessageType.TraceInfo, this);

			DataTable artTable = this.artSource.Table;
			try
			{
				bool rez = false;

				// GetChanges returns null when ART holds no pending changes, which the check below
				// treats like an empty change set.
				MainDataSet.ARTDataTable changedArtTable = 
					(MainDataSet.ARTDataTable)ModificationManager.GetInstance().DataSet.ART.GetChanges();

				//Если выборка пуста или нет измененных записей, то нет необходимости обновлять выборку...
				if( changedArtTable == null || changedArtTable.Rows.Count == 0)
				{
					return rez;
				}

				DataRow newArtRow;

				foreach( MainDataSet.ARTRow artRow in changedArtTable.Rows )
				{
					switch( artRow.RowState)
					{
						case DataRowState.Added :
							// An added article is skipped when its group is null, belongs to
							// another group, or is flagged deleted.
							if( artRow.IsNull(this.ArtGrpIdColumnName)
								|| Convert.ToInt32(artRow[this.ArtGrpIdColumnName]) != this.loadedGrpId
								|| artRow.DELFLAG != RecordDBDomain.NotDeleted )
							{
								break;
							}
							newArtRow = artTable.NewRow();
							newArtRow[this.ArtArtIdColumnName] = artRow.ARTID;
							newArtRow[this.ArtArtCodeColumnName] = artRow.ARTCODE;
							newArtRow[this.ArtArtNameColumnName] = artRow.ARTNAME;
							// A new row gets sign 0, so it passes the filter set by
							// LoadDataAndSignData.
							newArtRow[this.artSoldByWeightColumnName] = 0;
							artTable.Rows.Add(newArtRow);
							rez = true;
							break;
					
						case DataRowState.Modified :
							// Only rows already in the selection are updated; rows in other
							// states, including Deleted, leave it unchanged.
							DataRow modifyArtRow = artTable.Rows.Find(new Object[] {artRow.ARTID});
							if( modifyArtRow != null)
							{
								modifyArtRow.BeginEdit();
								//Пользователь данного клиента мог модифицировать запись...
								if( artRow.DELFLAG == RecordDBDomain.NotDeleted )
								{
									modifyArtRow[this.ArtArtCodeColumnName] = artRow.ARTCODE;
									modifyArtRow[this.ArtArtNameColumnName] = artRow.ARTNAME;
								}
								//Пользователь данного клиента мог удалить запись...
								else
								{
									// Delete only marks the row; the AcceptChanges below removes
									// it from the table.
									modifyArtRow.Delete();
								}
								modifyArtRow.EndEdit();
								rez = true;
							}
							break;
					}//switch
				}//foreach

				//Если пользователь данного клиента не внес изменений в выборку, то не меняем её...
				if(rez)
				{
					// AcceptChanges commits the edits, so the selection holds no pending row
					// states after a refresh.
					artTable.AcceptChanges();
				}

				return rez;
			}
			
			catch(Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
		}
		
		#endregion

		#region SDeptFormShowArtDomain Members

		DataView ISDeptFormShowArtDomain.Source
		{
			get{ return this.artSource; }
		}

		string ISDeptFormShowArtDomain.ArtIdColumnName
		{
			get{ return ArtArtIdColumnName; }
		}

		string ISDeptFormShowArtDomain.ArtCodeColumnName
		{
			get{ return ArtArtCodeColumnName; }
		}

		string ISDeptFormShowArtDomain.ArtNameColumnName
		{
			get{ return ArtArtNameColumnName; }
		}

		#endregion

		#region ISModelDomain

		/// <summary>
		/// Метод для очистки deаactive объекта, который создаётся и
		/// инициализируется методом InitializeNewModelDomain
		/// </summary>
		public override void ClearSource()
		{
			// After this, a Load method must run again before UpdateSource or SetSignOfSdept, both
			// of which read artSource.Table.
			this.artSource = null;
		}

		/// <summary>
		/// Метод для очистки данных из таблиц типизированного множества данных,
		/// которые используются процессом. Вызов метода актуален для модели
		/// ассинхронного выполнения.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
		}

		#endregion
		
		#region Support routines

		/// <summary>
		/// The three overloads chain: link rows to ids, ids to single ids, and each single id to
		/// one row edit.
		/// </summary>
		private void SetSignOfSdept(DataRowCollection artSdeptRows, bool artIsAssociatedWithSdept)
		{
			foreach( DataRow artSdepRow in artSdeptRows)
			{
				// The cast requires the link table's article id column to hold Int32 values.
				int artId = (int)artSdepRow[ArtSDeptArtIdColumnName];
				this.SetSignOfSdept(artId, artIsAssociatedWithSdept);
			}
		}

		private void SetSignOfSdept(int[] artIds, bool artIsAssociatedWithSdept)
		{
			foreach( int artId in artIds)
			{
				this.SetSignOfSdept(artId, artIsAssociatedWithSdept);
			}
		}
		
		private void SetSignOfSdept(int artId, bool artIsAssociatedWithSdept)
		{
			// An id that is not in the loaded table is silently ignored.
			DataRow artRow = this.artSource.Table.Rows.Find(artId);
			if( artRow != null)
			{
				artRow.BeginEdit();
				// true stores 1, which hides the row under the filter; false stores 0.
				artRow[artSoldByWeightColumnName] = artIsAssociatedWithSdept == true ? 1 : 0;
				artRow.EndEdit();
			}
		}

		#endregion
	}
}
