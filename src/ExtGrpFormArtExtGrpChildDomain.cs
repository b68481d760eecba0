/*
 * Keeps a display table of the undeleted articles linked to one external group, and stages or
 * writes link changes for that group. LoadData fills artExtGrpTable from the server, and
 * UpdateSource later patches it from the pending changes in ModificationManager's shared data set,
 * so LoadData must run before UpdateSource. Add and Delete put ARTEXTGRP rows into the shared
 * mainDataSet. Up to 500 ids are left pending there, and callSaveMethod tells the caller to save
 * them. Larger batches are checked against server constraints, written at once through dbManager
 * and then cleared. One object serves all three interfaces.
 */
using System;
using System.Data;
using System.Data.Common;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	///  это внутренний класс, обрабатывающий параметры обьекта ExtGrp_Form для
	///  Контейнерного Домена
	/// </summary>
	internal class ExtGrpFormArtExtGrpChildDomain : ChildBaseDamain, IExtGrpFormArtExtGrpDomain, 
		IExtGrpFormShowArtExtGrpDomain, IExtGrpFormUpdateArtExtGrpDomain
	{
		/// <summary>
		/// Runs every server query, and also the direct write that Add and Delete use for batches
		/// over 500.
		/// </summary>
		private DBManager dbManager;

		// данные, которые возвращает домен
		private DataTable artExtGrpTable;

		/// <summary>
		/// Used only by ThrowConstraintException, that is, only on the direct-write path of Add and
		/// Delete.
		/// </summary>
		private ServerConstraintsDomain serverConstraintsDomain;

		public ExtGrpFormArtExtGrpChildDomain(DBManager dbManager, MainDataSet mainDataSet, ServerConstraintsDomain serverConstraintsDomain) :
			base(mainDataSet)
		{
			this.dbManager = dbManager;

			// Stays null until LoadData runs; UpdateSource and Source depend on it being loaded,
			// and ClearSource sets it back to null.
			artExtGrpTable = null;

			this.serverConstraintsDomain = serverConstraintsDomain;
		}

		#region IExtGrpFormArtExtGrpDomain Members

		/// <summary>
		/// Both accessors return this object, so the show and update views share artExtGrpTable and
		/// mainDataSet.
		/// </summary>
		IExtGrpFormShowArtExtGrpDomain IExtGrpFormArtExtGrpDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}
		
		IExtGrpFormUpdateArtExtGrpDomain IExtGrpFormArtExtGrpDomain.IUpdateDomain
		{
			get
			{
				return this;
			}
		}

		#endregion		

		#region IExtGrpFormShowArtExtGrpDomain Members
		
		void IExtGrpFormShowArtExtGrpDomain.LoadData(int extGrpId)
		{
			string methodWithInputParameters = string.Format("LoadData({0})", extGrpId.ToString());
			Log.Write(methodWithInputParameters, Log.MessageType.Info, this);

			try
			{
				// The matching UpdatingWasFinished event is sent in finally, so it goes out even
				// when the query fails.
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(9800));
				
				string fieldsList = string.Format("{0},{1},{2}",
					this.ArtArtIdColumnName,
					this.ArtArtCodeColumnName,
					this.ArtArtNameColumnName);
					
				// Builds a query of the form SELECT id, code, name FROM the article table WHERE
				// its DELFLAG = 0 AND its id IN (SELECT the article id FROM the link table WHERE
				// the group id = extGrpId AND the link DELFLAG = 0). extGrpId is an int, so it
				// goes into the text as digits.
				string whereClause = string.Format("{0}.{1} = 0 AND ",
					this.ArtTableName,
					this.ArtDelflagColumnName);
				whereClause += string.Format("{0}.{1} IN (",
					this.ArtTableName,
					this.ArtArtIdColumnName);
				whereClause += string.Format("SELECT {0}.{1} FROM {0} ",
					this.ArtExtGrpTableName,
					this.ArtExtGrpArtIdColumnName);
				whereClause += string.Format("WHERE {0}.{1} = {2} AND {0}.{3} = 0)",
					this.ArtExtGrpTableName,
					this.ArtExtGrpExtGrpIdColumnName,
					extGrpId.ToString(),
					this.ArtExtGrpDelflagColumnName);
				
				string selectStatement = string.Format("SELECT {0} FROM {1} WHERE {2}",
					fieldsList,
					this.ArtTableName,
					whereClause);
				

				this.artExtGrpTable = null;
				this.artExtGrpTable = this.dbManager.GetDir(selectStatement);
				// The result holds article columns but is named after the link table.
				this.artExtGrpTable.TableName = this.ArtExtGrpTableName;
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

		bool IExtGrpFormShowArtExtGrpDomain.UpdateSource()
		{
			Log.Write("UpdateSource()", Log.MessageType.Info, this);

			try
			{
				bool changed = false;

				// GetChanges returns null when the shared ART table has nothing pending, hence the
				// null check below.
				MainDataSet.ARTDataTable artTable = (MainDataSet.ARTDataTable)ModificationManager.GetInstance().DataSet.ART.GetChanges();
				if (artTable != null )
				{
					foreach (MainDataSet.ARTRow artRow in artTable)
					{
						DataRowState rowState = artRow.RowState;
						
						if (rowState == DataRowState.Modified)
						{
							// Rows.Find searches by primary key, so artExtGrpTable must have one
							// on the article id column. Modified articles not shown in this group
							// return null and are skipped.
							DataRow artExtGrpRow = this.artExtGrpTable.Rows.Find(new object[]{artRow.ARTID});
							if (artExtGrpRow != null)
							{
								artExtGrpRow.BeginEdit();

								// если запись не помечена на удаление
								if (artRow.DELFLAG == (short)DeletedState.Undeleted)
								{
									artExtGrpRow[this.ArtArtCodeColumnName] = artRow.ARTCODE;
									artExtGrpRow[this.ArtArtNameColumnName] = artRow.ARTNAME;
								}
								else
								{
									// An article flagged as deleted is removed from the view
									// instead of being updated.
									artExtGrpRow.Delete();
								}

								artExtGrpRow.EndEdit();

								changed = true;
							}
						}
					}
				}

				MainDataSet.ARTEXTGRPDataTable artExtGrpTable = (MainDataSet.ARTEXTGRPDataTable) 
					ModificationManager.GetInstance().DataSet.ARTEXTGRP.GetChanges();
				if (artExtGrpTable != null)
				{
					foreach (MainDataSet.ARTEXTGRPRow artExtGrpRow in artExtGrpTable)
					{
						DataRowState rowState = artExtGrpRow.RowState;
						switch (rowState)
						{
							// A new link adds a row only if the article is not shown yet and the
							// server still has it undeleted. The code and name come from that
							// server row, not from the link row.
							case DataRowState.Added:
								// добавили новый материал в новую группу
								if (this.artExtGrpTable.Rows.Find(artExtGrpRow.ARTID) == null)
								{
									string whereClause = string.Format("{0} = {1} AND {2} = 0",
										this.ArtArtIdColumnName,
										artExtGrpRow.ARTID.ToString(),
										this.ArtDelflagColumnName);

									DataTable artTableRow = this.dbManager.GetDir(this.ArtTableName, whereClause, "", "", false);
									if (artTableRow != null && artTableRow.Rows.Count != 0)
									{
										DataRow dataRow = artTableRow.Rows[0];
										DataRow dataRowToInsert = this.artExtGrpTable.NewRow();

										dataRowToInsert[this.ArtArtIdColumnName] = dataRow[this.ArtArtIdColumnName];
										dataRowToInsert[this.ArtArtCodeColumnName] = dataRow[this.ArtArtCodeColumnName];
										dataRowToInsert[this.ArtArtNameColumnName] = dataRow[this.ArtArtNameColumnName];

										this.artExtGrpTable.Rows.Add(dataRowToInsert);
										changed = true;
									}
								}
								break;
							// удалили или восстановили материал из группы
							case DataRowState.Modified:
								// Only a change from Undeleted to Deleted is acted on. Any other
								// change of the link flag, such as a restore, leaves the view
								// untouched.
								short oldValue = (short)artExtGrpRow[this.ArtExtGrpDelflagColumnName, DataRowVersion.Original];
								short newValue = artExtGrpRow.DELFLAG;

								if (oldValue == (short)DeletedState.Undeleted && newValue == (short)DeletedState.Deleted)
								{
									DataRow dataRow = this.artExtGrpTable.Rows.Find(new object[]{artExtGrpRow.ARTID});
									if (dataRow != null)
									{
										dataRow.BeginEdit(); 
										dataRow.Delete();                               
										dataRow.EndEdit();

										changed = true;
									}
								}
								break;
						}
					}
				}

				if (changed)
				{
					// Commits the view's edits, so deleted rows leave the table for good and the
					// rest become Unchanged. This table is only displayed and is never passed to
					// UpdateDir here.
					this.artExtGrpTable.AcceptChanges();
				}

				// True when at least one view row was updated, added or removed.
				return changed;
			}
			catch (Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
		}

		System.Data.DataTable IExtGrpFormShowArtExtGrpDomain.Source
		{
			get
			{
				return this.artExtGrpTable;
			}
		}

		string IExtGrpFormShowArtExtGrpDomain.ArtIdColumnName
		{
			get
			{
				return this.ArtArtIdColumnName;
			}
		}

		string IExtGrpFormShowArtExtGrpDomain.ArtCodeColumnName
		{
			get
			{
				return this.ArtArtCodeColumnName;
			}
		}

		string IExtGrpFormShowArtExtGrpDomain.ArtNameColumnName
		{
			get
			{
				return this.ArtArtNameColumnName;
			}
		}

		#endregion

		#region IExtGrpFormUpdateArtExtGrpDomain Members
		
		/// <summary>
		/// Adds one undeleted link row per id to mainDataSet.ARTEXTGRP. With 500 ids or fewer, the
		/// rows stay pending and callSaveMethod is true. With more, for example 501, the rows are
		/// checked and written straight to the server, callSaveMethod is false, and finally clears
		/// the table whether or not the write succeeded. An empty array adds nothing and sets
		/// callSaveMethod to true.
		/// </summary>
		void IExtGrpFormUpdateArtExtGrpDomain.Add(int extGrpId, int[] artIds, out bool callSaveMethod)
		{			
			string methodWithInputParameters = string.Format("Add({0},Int32[] artIds, out Boolean callSaveMethod)",
				extGrpId.ToString());
			Log.Write(methodWithInputParameters, Log.MessageType.Info, this);

			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(9801));
				
				foreach (int artId in artIds)
				{
					this.mainDataSet.ARTEXTGRP.AddARTEXTGRPRow(artId, extGrpId, (short)DeletedState.Undeleted, 0);
				}

				if (artIds.Length > 500)
				{
					try
					{
						this.ThrowConstraintException(this.mainDataSet.ARTEXTGRP);

						this.dbManager.UpdateDir(this.mainDataSet.ARTEXTGRP);
						callSaveMethod = false;
					}
					finally
					{
						this.mainDataSet.ARTEXTGRP.Clear();
					}
				}
				else
				{
					callSaveMethod = true;
				}
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}
		
		/// <summary>
		/// Marks the links of the given articles in the group as deleted. Above 500 ids, the rows
		/// are built locally with the deleted flag rather than read from the server; they are then
		/// checked, written at once and cleared, and callSaveMethod is false. Otherwise the
		/// existing undeleted links are loaded in batches, merged into mainDataSet and left
		/// pending, and callSaveMethod is true. On any failure the catch clears
		/// mainDataSet.ARTEXTGRP before rethrowing.
		/// </summary>
		void IExtGrpFormUpdateArtExtGrpDomain.Delete(int extGrpId, int[] artIds, out bool callSaveMethod)
		{
			string methodWithInputParameters = string.Format("Delete({0},Int32[] artIds, out Boolean callSaveMethod)",
				extGrpId.ToString());
			Log.Write(methodWithInputParameters, Log.MessageType.Info, this);
			
			try
			{
				if (artIds.Length > 500)
				{
					try
					{
						foreach (int artId in artIds)
						{
							this.mainDataSet.ARTEXTGRP.AddARTEXTGRPRow(artId, extGrpId, (short)DeletedState.Deleted, 0);
						}

						this.ThrowConstraintException(this.mainDataSet.ARTEXTGRP);

						this.dbManager.UpdateDir(this.mainDataSet.ARTEXTGRP);
						callSaveMethod = false;
					}
					finally
					{
						this.mainDataSet.ARTEXTGRP.Clear();
					}
				}
				else
				{
					DataTable table = this.LoadArtExtGrpRecords(extGrpId, artIds);
					this.mainDataSet.Merge(table);
					table = null;

					// Flags every row now in mainDataSet.ARTEXTGRP, including rows that were there
					// before the merge, not only those just loaded.
					foreach (MainDataSet.ARTEXTGRPRow artExtGrpRow in this.mainDataSet.ARTEXTGRP)
					{
						artExtGrpRow.DELFLAG = (short)DeletedState.Deleted;
					}

					callSaveMethod = true;
				}
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				this.mainDataSet.ARTEXTGRP.Clear();
				throw;
			}
		}

		#endregion		

		public override void ClearSource()
		{
			this.artExtGrpTable = null;
		}

		/// <summary>
		/// Clears the shared table that Add and Delete fill.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.ARTEXTGRP.Clear();
		}

		/// <summary>
		/// метод выбирает с сервера записи подчиненной таблицы ARTEXTGRP, которые относятся  
		/// к переданным материалам и к родительской Внешней группе
		/// </summary>
		/// <param name="extGrpId">идентификатор внешней группы</param>
		/// <param name="artIds">массив идентификаторов материалов</param>
		private DataTable LoadArtExtGrpRecords(int extGrpId, int[] artIds)
		{
			string methodWithInputParameters = string.Format("LoadArtExtGrpRecords({0},Int32[] artIds)",
				extGrpId.ToString());
			Log.Write(methodWithInputParameters, Log.MessageType.Info, this);

			// Ids are sent in batches inside an IN list. count is tested before it is incremented,
			// so the first query carries 26 ids, each later one carries 25, and a final batch
			// takes the rest. For example, 60 ids give queries of 26, 25 and 9 ids. An empty array
			// sends no query and returns an empty table.
			int count = 0;
			string artIdsStr = string.Empty;
			char artIdSeparator = ',';
			DataTable table = new DataTable(this.ArtExtGrpTableName);

			for (int i=0; i<artIds.Length; i++)
			{
				int artId = artIds[i];
				artIdsStr += string.Format("{0}{1}", artId.ToString(), artIdSeparator.ToString());
				if (count == 25 || i == artIds.Length - 1)
				{
					// Drops the trailing comma before the list goes into the query.
					artIdsStr = artIdsStr.Remove(artIdsStr.LastIndexOf(artIdSeparator));
					artIdsStr = string.Format("SELECT * FROM {0} WHERE {0}.{1} = 0 AND {0}.{2} IN({3}) AND {0}.{4} = {5}",
						this.ArtExtGrpTableName, 
						this.ArtExtGrpDelflagColumnName,
						this.ArtExtGrpArtIdColumnName,
						artIdsStr,
						this.ArtExtGrpExtGrpIdColumnName,
						extGrpId.ToString());

					// Results of all batches build up in one table; artIdsStr and count are then
					// reset for the next batch.
					table.Merge(this.dbManager.GetDir(artIdsStr));
					table.TableName = this.ArtExtGrpTableName;
					artIdsStr = string.Empty;
					count = 0;
				}
				count++;
			}

			return table;
		}

		/// <summary>
		/// Throws ServerPolicyException when serverConstraintsDomain reports a violated constraint;
		/// otherwise it returns and has no effect. The message is resource 5400 filled with the
		/// violating column and the table name. Add and Delete call it before each direct write.
		/// </summary>
		private void ThrowConstraintException(DataTable table)
		{
			bool violated;
			string violatedColumn;
			this.serverConstraintsDomain.IsConstraintsDisturbed(table, out violated, out violatedColumn);
			if (violated)
			{
				string text = DomainResourceManager.GetString(5400);
				text = string.Format(text, violatedColumn, table.TableName);
				throw new ServerPolicyException(text);
			}
		}
	}
}
