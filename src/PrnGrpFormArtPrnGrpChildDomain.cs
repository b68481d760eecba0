/*
 * Keeps a cache of the articles linked to one printer group and stages changes to the links
 * between articles and the group in the shared mainDataSet. LoadData fills the cache from the
 * database. UpdateSource later replays pending changes from ModificationManager's data set onto
 * the cache without running a new full query. Add and Delete put ARTPRNGRP rows into mainDataSet:
 * when more than 500 ids arrive they write the rows straight to the database and clear the table,
 * and otherwise they tell the caller through callSaveMethod that a later save must write them. The
 * same object serves as both the show and the update interface, so both roles share the cache and
 * mainDataSet.
 */
using System;
using System.Data;
using System.Diagnostics;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for PrnGrpFormArtPrnGrpChildDomain.
	/// </summary>
	internal class PrnGrpFormArtPrnGrpChildDomain : ChildBaseDamain, IPrnGrpFormArtPrnGrpDomain,
		IPrnGrpFormShowArtPrnGrpDomain, IPrnGrpFormUpdateArtPrnGrpDomain
	{		
		private DBManager dbManager;
		/// <summary>
		/// Holds the article id, code and name for the group last passed to LoadData; it is null
		/// until loaded and again after ClearSource.
		/// </summary>
		private DataTable artPrnGrpTable;
		/// <summary>
		/// Checks the staged rows before the bulk database writes in Add and Delete.
		/// </summary>
		private ServerConstraintsDomain serverConstraintsDomain;

		public PrnGrpFormArtPrnGrpChildDomain(DBManager dbManager, 
		            MainDataSet mainDataSet, ServerConstraintsDomain serverConstraintsDomain) 
								: base(mainDataSet)
		{
			this.dbManager = dbManager;			
			this.artPrnGrpTable = null;
			this.serverConstraintsDomain = serverConstraintsDomain;
		}

		#region IPrnGrpFormArtPrnGrpDomain Members

		IPrnGrpFormShowArtPrnGrpDomain IPrnGrpFormArtPrnGrpDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		IPrnGrpFormUpdateArtPrnGrpDomain IPrnGrpFormArtPrnGrpDomain.IUpdateDomain
		{
			get
			{
				return this;
			}
		}

		#endregion
		#region IPrnGrpFormShowArtPrnGrpDomain Members

		void IPrnGrpFormShowArtPrnGrpDomain.LoadData(int prnGrpId)
		{
			string metodSign = string.Format("LoadData({0})", prnGrpId.ToString());
			Log.Write(metodSign, Log.MessageType.Debug, this);		

			try
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(
					DomainResourceManager.GetString(DomainResourceManager.prnGrpFormLoadingArtRecords));

				// Only these three columns are cached, and UpdateSource copies values into them
				// under the same names.
				string columns = string.Format("{0},{1},{2}", 
					                                  ArtArtIdColumnName,
						                              ArtArtCodeColumnName,
					                                  ArtArtNameColumnName);

				// The filter selects articles that are not deleted and whose id appears among the
				// group's ARTPRNGRP links that are not deleted.
				string where = string.Format("{0}.{1} = 0 AND ", ArtTableName, 
					ArtDelflagColumnName);

				where += string.Format("{0}.{1} IN (",
					ArtTableName, ArtArtIdColumnName);

				where += string.Format("SELECT {0}.{1} FROM {0} ",
					ArtPrnGrpTableName, ArtPrnGrpArtIdColumnName);

				where += string.Format("WHERE {0}.{1} = {2} AND {0}.{3} = 0)",
					ArtPrnGrpTableName, ArtPrnGrpPrnGrpIdColumnName, prnGrpId.ToString(),
					ArtPrnGrpDelflagColumnName);

				string SQLString = string.Format("SELECT {0} FROM {1} WHERE {2}", columns, ArtTableName, where);

				// The cache is reset first, so a failing query leaves it null instead of still
				// holding the previous group's articles.
				artPrnGrpTable = null;
				artPrnGrpTable = this.dbManager.GetDir(SQLString);				
				artPrnGrpTable.TableName = ArtPrnGrpTableName;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				// The finished event fires in finally, so the started event is matched even when
				// the query throws.
				this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}		
		}

		/// <summary>
		/// Applies pending changes to the cache and returns true if any cached row changed.
		/// LoadData must have run first, because the cache is dereferenced whenever a matching
		/// change is processed.
		/// </summary>
		bool IPrnGrpFormShowArtPrnGrpDomain.UpdateSource()
		{
			Log.Write("UpdateSource()", Log.MessageType.Debug, this);		
			try
			{
				bool updated = false;

				// reacts Modified event
				MainDataSet.ARTDataTable artTable = 
					   (MainDataSet.ARTDataTable) ModificationManager.GetInstance().DataSet.ART.GetChanges();

				DataRow dataRow = null;

				if (artTable != null)
				{					
					foreach (MainDataSet.ARTRow artRow in artTable)
					{
						DataRowState rowState = artRow.RowState;						

						// Only edits to existing article rows are handled here; added or deleted
						// article rows in the change set are ignored.
						if (rowState == DataRowState.Modified)
						{
							// Articles not shown for this group are absent from the cache and are
							// skipped.
							dataRow = this.artPrnGrpTable.Rows.Find(new object [] {artRow.ARTID});

							if (dataRow != null)
							{
								// A DELFLAG of 0 means the article still exists, so its code and
								// name are refreshed; any other value removes it from the cache.
								dataRow.BeginEdit();

								// Art was modified
								if (artRow.DELFLAG == 0)
								{
									dataRow[ArtArtCodeColumnName] = artRow.ARTCODE;
									dataRow[ArtArtNameColumnName] = artRow.ARTNAME;
								}
								// Article was deleted
								else
								{
									dataRow.Delete();
								}

								dataRow.EndEdit();

								updated = true;
							}
						}
					}
				}

				// reacts Added or Deleted events
				// only for added Art
				MainDataSet.ARTPRNGRPDataTable artPrnGrpTable = 
					    (MainDataSet.ARTPRNGRPDataTable) 
					    ModificationManager.GetInstance().DataSet.ARTPRNGRP.GetChanges();

				// From here on the local artPrnGrpTable holds the changed links and hides the
				// field, so the cache is reached through this.artPrnGrpTable.
				DataTable dataBaseTable = null;

				if (artPrnGrpTable != null)
				{
					foreach (MainDataSet.ARTPRNGRPRow artPrnGrpRow in artPrnGrpTable)
					{
						DataRowState rowState = artPrnGrpRow.RowState;

						switch (rowState)
						{
								// Art Added
							case DataRowState.Added:
								// An added link is skipped when its article is already cached.
								if (this.artPrnGrpTable.Rows.Find(artPrnGrpRow.ARTID) == null)
								{
									// The article is fetched by id and must not be deleted; if no
									// row comes back, the link is not shown.
									string where = string.Format(
										"{0} = {1} AND {2} = 0", 
										  ArtArtIdColumnName, artPrnGrpRow.ARTID.ToString(),
											ArtDelflagColumnName);				

									// for getting Art Name and Art Code only
									dataBaseTable = dbManager.GetDir(ArtTableName, where, "", "", false);

									if (dataBaseTable != null && dataBaseTable.Rows.Count > 0)
									{
										DataRow dataBaseRow = dataBaseTable.Rows[0];

										dataRow = this.artPrnGrpTable.NewRow();
										dataRow[ArtArtIdColumnName] = dataBaseRow[ArtArtIdColumnName];
										dataRow[ArtArtCodeColumnName] = dataBaseRow[ArtArtCodeColumnName];
										dataRow[ArtArtNameColumnName] = dataBaseRow[ArtArtNameColumnName];
										this.artPrnGrpTable.Rows.Add(dataRow);

										updated = true;
									}
								}
								break;

								// Art was deleted
							case DataRowState.Modified:

								// The Original version holds the value before the pending edit.
								// Only a change from 0 to 1 counts as a removal, so other edits to
								// a link leave the cache alone.
								short delFlagOrigin = (short)artPrnGrpRow[ArtPrnGrpDelflagColumnName, 
									                              DataRowVersion.Original];

								short delFlagCurrent = artPrnGrpRow.DELFLAG;

								if (delFlagOrigin == 0 && delFlagCurrent == 1)
								{
									dataRow = this.artPrnGrpTable.Rows.Find(new object [] {artPrnGrpRow.ARTID});

									if (dataRow != null)
									{
										dataRow.BeginEdit();
										dataRow.Delete();
										dataRow.EndEdit();
										updated = true;
									}
								}
								break;
						}
					}
				}

				// cache updated
				if (updated)
				{
					// AcceptChanges removes rows marked Deleted and makes new rows Unchanged, so
					// the cache holds only current rows. Without this call, deleted rows would
					// stay in Rows in the Deleted state.
					this.artPrnGrpTable.AcceptChanges();
				}

				return updated;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		DataTable IPrnGrpFormShowArtPrnGrpDomain.Source
		{
			get
			{
				return this.artPrnGrpTable;
			}
		}		

		string IPrnGrpFormShowArtPrnGrpDomain.ArtIdColumnName
		{
			get
			{
				return ArtArtIdColumnName;
			}
		}

		string IPrnGrpFormShowArtPrnGrpDomain.ArtCodeColumnName
		{
			get
			{
				return ArtArtCodeColumnName;
			}
		}

		string IPrnGrpFormShowArtPrnGrpDomain.ArtNameColumnName
		{
			get
			{
				return ArtArtNameColumnName;
			}
		}

		#endregion

		#region IPrnGrpFormUpdateArtPrnGrpDomain Members

		/// <summary>
		/// Stages one ARTPRNGRP row with DELFLAG 0 per id for prnGrpId. Above 500 ids the rows are
		/// checked and written at once, and callSaveMethod is false; otherwise they stay pending
		/// and callSaveMethod is true, so the caller's save must write them.
		/// </summary>
		void IPrnGrpFormUpdateArtPrnGrpDomain.Add(int prnGrpId, int [] artIds, out bool callSaveMethod)
		{
			string metodSign = string.Format("Add({0},Int32[] artIds, out Boolean callSaveMethod)", prnGrpId.ToString());
			Log.Write(metodSign, Log.MessageType.Debug, this);		

			try
			{
				this.SendInfoEventToInterface(
					DomainResourceManager.GetString(DomainResourceManager.prnGrpFormAddArtToPrnGrpArt));

				foreach(int artId in artIds)
				{
					mainDataSet.ARTPRNGRP.AddARTPRNGRPRow(artId, prnGrpId, 0, 0);
				}

				// if too many File-Objects open the connection, will get error back.
				// In this case copies all added records to database and clear mainDataSet
				if (artIds.Length > 500)
				{
					try
					{
						// A constraint failure throws ServerPolicyException before any write. The
						// finally still clears ARTPRNGRP, so every staged link row is dropped,
						// including rows left by earlier calls.
						this.ThrowConstraintException(mainDataSet.ARTPRNGRP);

						dbManager.UpdateDir(mainDataSet.ARTPRNGRP);
						callSaveMethod = false;
					}
					finally
					{
						mainDataSet.ARTPRNGRP.Clear();
					}
				}
				// not many File-Objects open the connection, i.e. callSaveMethod = true
				// and changes will be save in the FormDomain.Save() method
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
		/// Marks links as deleted. Above 500 ids it inserts new rows with DELFLAG 1 and writes them
		/// directly; otherwise it loads the existing rows and flags them, leaving the write to the
		/// later save.
		/// </summary>
		void IPrnGrpFormUpdateArtPrnGrpDomain.Delete(int prnGrpId, int [] artIds, out bool callSaveMethod)
		{
			string metodSign = string.Format("Delete({0},Int32[] artIds, out Boolean callSaveMethod)", prnGrpId.ToString());
			Log.Write(metodSign, Log.MessageType.Debug, this);		

			try
			{				
				// if too many File-Objects open the connection, will get error back.
				// In this case copies all deleted records to database and clear mainDataSet
				if (artIds.Length > 500)
				{
					try
					{
						foreach(int artId in artIds)
						{
							mainDataSet.ARTPRNGRP.AddARTPRNGRPRow(artId, prnGrpId, 1, 0);
						}

						this.ThrowConstraintException(mainDataSet.ARTPRNGRP);

						dbManager.UpdateDir(mainDataSet.ARTPRNGRP);
						callSaveMethod = false;
					}
					finally
					{
						mainDataSet.ARTPRNGRP.Clear();
					}
				}
				// not many File-Objects open the connection, i.e. callSaveMethod = true
				// and changes will be save in the FormDomain.Save() method
				else
				{
					// Load records from a database for preventing of duplicate key violation
					DataTable artPrnGrpTable = this.LoadArtPrnGrpRecords(prnGrpId, artIds);
					// Merge matches tables by name, which is why LoadArtPrnGrpRecords names its
					// result after the link table.
					mainDataSet.Merge(artPrnGrpTable);
					artPrnGrpTable = null;

					foreach(MainDataSet.ARTPRNGRPRow artPrnGrpRow in mainDataSet.ARTPRNGRP)
					{
						// Every row for this group whose ARTID is in artIds is flagged, whether it
						// was just loaded or was already staged by Add.
						if(artPrnGrpRow.PRNGRPID != prnGrpId || Array.IndexOf(artIds, artPrnGrpRow.ARTID) < 0) continue;
						artPrnGrpRow.DELFLAG = 1;
					}

					callSaveMethod = true;
				}
			}		
			catch(Exception ex)
			{
				Log.Write(ex, this);
				// On failure all staged link rows are discarded, including those from earlier Add
				// calls.
				mainDataSet.ARTPRNGRP.Clear();
				throw;
			}
		}	

		#endregion		

		public override void ClearSource()
		{
			this.artPrnGrpTable = null;		
		}

		public override void ClearUsedMainDataSetTables()
		{
			mainDataSet.ARTPRNGRP.Clear();
		}

		/// <summary>
		/// Reads the group's links that are not deleted for the given article ids. Ids are appended
		/// comma-separated and sent as one IN query whenever counter reaches 25 or the last id is
		/// added. An empty array runs no query and returns an empty table with no columns.
		/// </summary>
		private DataTable LoadArtPrnGrpRecords(int prnGrpId, int [] artIds)
		{
			string metodSign = string.Format("LoadArtPrnGrpRecords({0},Int32[] artIds)", prnGrpId.ToString());
			Log.Write(metodSign, Log.MessageType.Debug, this);		

			// max 25  records per one 'SELECT' statement
			int counter = 0;
			string where = string.Empty;
			char comma = ',';

			DataTable artPrnGrpTable = new DataTable(ArtPrnGrpTableName);

			for(int i = 0; i < artIds.Length; i++)			
			{
				int artId = artIds[i];

				where += string.Format("{0}{1}", artId.ToString(), comma.ToString());

				// if numbers of records = 25 or last record
				if (counter == 25 || i == (artIds.Length - 1))
				{
					// delete last comma
					where = where.Remove(where.LastIndexOf(comma));
					where = string.Format("SELECT * FROM {0} WHERE {0}.{1} = 0 AND {0}.{2} IN({3}) AND {0}.{4} = {5}", 
						ArtPrnGrpTableName, ArtPrnGrpDelflagColumnName, ArtPrnGrpArtIdColumnName, where, 
						ArtPrnGrpPrnGrpIdColumnName, prnGrpId.ToString());					

					// Each batch's result is merged into the same named table, so the rows from
					// all batches accumulate.
					artPrnGrpTable.Merge(dbManager.GetDir(where));
					artPrnGrpTable.TableName = ArtPrnGrpTableName;

					where = string.Empty;
					counter = 0;
				}

				counter++;
			}

			return artPrnGrpTable;
		}

		/// <summary>
		/// Asks serverConstraintsDomain whether the table's rows break a server constraint. If they
		/// do, it throws ServerPolicyException with the constraint name and table name formatted
		/// into the resource message; otherwise it returns without effect.
		/// </summary>
		private void ThrowConstraintException(DataTable table)
		{
			bool constraintsDisturbed;
			string constraintName;
			this.serverConstraintsDomain.IsConstraintsDisturbed(table, out constraintsDisturbed, out constraintName);

			if (constraintsDisturbed)
			{
				string message = DomainResourceManager.GetString(DomainResourceManager.serverError);
				message = string.Format(message, constraintName, table.TableName);
				throw new ServerPolicyException(message);
			}
		}
	}
}
