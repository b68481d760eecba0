/*
 * Loads one article's packs into a private table that a form shows, joined to each pack's price at
 * a chosen price level. It then folds pending pack edits from the shared modification data set
 * into that table without reading the database again. GetPackIdByArtId is a separate direct lookup
 * of the first non-deleted pack for an article, and it returns -1 when there is none. LoadData has
 * to run before UpdateSource, because UpdateSource selects from and edits packTable. ClearSource
 * drops the table, so Source hands back an empty table named after the pack table until the next
 * load.
 */
using System;
using System.Data;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for NomenclatureFormPackChildDomain.
	/// </summary>
	internal class NomenclatureFormPackChildDomain : ChildBaseDamain, INomenclatureFormPackDomain, INomenclatureFormShowPackDomain
	{
		/// <summary>
		/// Every database read in this class goes through this manager.
		/// </summary>
		private DBManager dbManager;
		/// <summary>
		/// Stays null until LoadData succeeds and again after ClearSource; it holds the rows the
		/// form shows, one per pack with its name, default flag and price.
		/// </summary>
		private DataTable packTable;
	
		/// <summary>
		/// Holds the debug text of the current call and is overwritten by each method before
		/// logging.
		/// </summary>
		private string message;

		public NomenclatureFormPackChildDomain(DBManager dbManager, MainDataSet mainDataSet) :
			base(mainDataSet)
		{
			this.dbManager = dbManager;

			packTable = null;
		}

		#region INomenclatureFormPackDomain Members

		/// <summary>
		/// Filters the pack table on the article id and a delete flag of 0, so for artId 42 the
		/// filter reads "&lt;art column&gt; = 42 AND &lt;delflag column&gt; = 0". Both a null table
		/// and an empty result give -1.
		/// </summary>
		int INomenclatureFormPackDomain.GetPackIdByArtId(int artId)
		{
			message = string.Format("GetPackIdByArtId({0})", artId.ToString());
			
			Log.Write(message, Log.MessageType.Debug, this);

			try
			{
				DataTable dirTable = null;
				
				try
				{
					string filterExpr = string.Format("{0} = {1} AND {2} = 0", 
						PackArtIdColumnName, artId.ToString(), PackDelflagColumnName);
					dirTable = dbManager.GetDir(PackTableName, filterExpr, "", "", false);
					if(dirTable == null || dirTable.Rows.Count == 0)
						return -1;
					// If several packs match, only the first returned row counts. The cast needs
					// the column to come back as an int.
					return (int)dirTable.Rows[0][PackPackIdColumnName];
				}
				finally
				{
					dirTable = null;
				}
			}
			catch(Exception ex)
			{
				// Database errors are logged here and then rethrown unchanged to the caller.
				Log.Write(ex, this);
				throw;
			}
		}

		/// <summary>
		/// Returns this same object, so the show interface works on the same packTable that this
		/// interface uses.
		/// </summary>
		INomenclatureFormShowPackDomain INomenclatureFormPackDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region INomenclatureFormShowPackDomain Members

		void INomenclatureFormShowPackDomain.LoadData(int artId, int? prclevelid)
		{
			message = string.Format("LoadData({0},{1})", 
				artId.ToString(), prclevelid == null ? "null" : prclevelid.ToString());
			
			Log.Write(message, Log.MessageType.Debug, this); 

			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(250));

				// Selects the pack id, name and default flag from the pack table, and the price
				// from the price table.
				string selectList = string.Format("{0}.{1},{0}.{2},{0}.{3},{4}.{5}", PackTableName, PackPackIdColumnName,
					PackPackNameColumnName, PackIsDefaultColumnName,
					PackPrcTableName, PackPrcPackPriceColumnName); 

                // The delete-flag and price-level conditions sit in the ON clause, not in WHERE,
                // so they filter only the price rows. A pack with no live price at that level
                // still comes back, with a null price.
                string tablesList = string.Format("LEFT OUTER JOIN {0} ON {1}.{2} = {0}.{3} AND ",  
				PackPrcTableName,  PackTableName,  PackPackIdColumnName,  PackPrcPackIdColumnName);
				tablesList += string.Format("{0}.{1} = 0 AND ", PackPrcTableName, PackPrcDelflagColumnName);
				// When prclevelid is null, -1 takes its place, so the SQL text stays well formed.
				tablesList += string.Format("{0}.{1} = {2} ", PackPrcTableName, PackPrcPrcLevelIdColumnName, (prclevelid == null ? "-1" : prclevelid.ToString()));
				// Only the pack rows get the WHERE filter: not deleted and belonging to the
				// requested article.
				tablesList += string.Format("WHERE {0}.{1} = 0 AND {0}.{2} = {3}", PackTableName, PackDelflagColumnName, PackArtIdColumnName, artId.ToString());

				string getSqlText = string.Format("SELECT {0} FROM {1} {2}", selectList, PackTableName, tablesList);

				// The old table is dropped before the read, so if GetDir throws, packTable stays
				// null and Source returns an empty table.
				packTable = null;
				packTable = dbManager.GetDir(getSqlText);
				// The table is renamed so its name matches SourceName for whoever binds to it.
				packTable.TableName = PackTableName;
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				// The finished event is sent in finally so it always pairs with the started event,
				// including when the query fails.
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}

		/// <summary>
		/// Pulls the pending changes of the shared PACK table and applies only the ones for
		/// currentArtId to packTable. It returns true when at least one shown row was added, edited
		/// or removed.
		/// </summary>
		bool INomenclatureFormShowPackDomain.UpdateSource(int currentArtId, int currentPrcLevelId)
		{
			message = string.Format("UpdateSource({0},{1})", currentArtId.ToString(), currentPrcLevelId.ToString());

			Log.Write(message, Log.MessageType.Debug, this);

			try
			{
				bool someChangesWereFound = false;
		
				DataRow workRow = null;

				MainDataSet localMainDataSet = ModificationManager.GetInstance().DataSet;

				MainDataSet.PACKDataTable
					modifiedTable = (MainDataSet.PACKDataTable)localMainDataSet.PACK.GetChanges();
					
				// With nothing pending, packTable is left as it is and false is returned.
				if(modifiedTable == null || modifiedTable.Rows.Count == 0)
					return someChangesWereFound;

				foreach(MainDataSet.PACKRow row in modifiedTable)
				{
					int packId = row.PACKID;
					int packArtId = row.ARTID;
					string packPackName = row.IsPACKNAMENull() ? string.Empty : row.PACKNAME;
					short packIsDefault = row.ISDEFAULT;
					short packDelflag = row.DELFLAG;

					if(currentArtId == packArtId)
					{
						// The price comes from the same modification data set, keyed by pack id
						// and the current level. With no price row, the shown price becomes 0.
						MainDataSet.PACKPRCRow packPrcRow = localMainDataSet.PACKPRC.FindByPACKIDPRCLEVELID(packId, currentPrcLevelId);
						decimal packPackPrice = packPrcRow == null ? decimal.Zero : packPrcRow.PACKPRICE;

						switch(row.RowState)
						{
							// A newly added pack is appended to the shown table unless a row with
							// that pack id is already there, in which case that row's values are
							// overwritten instead.
							case DataRowState.Added:
							{
								string filter = string.Format("{0} = {1}", PackPackIdColumnName, packId.ToString());
								DataRow[] rowsFound = packTable.Select(filter);
				
								if(rowsFound == null || rowsFound.Length == 0)
								{
									workRow = packTable.NewRow();
									workRow[PackPackIdColumnName] = packId;
									workRow[PackPackNameColumnName] = packPackName;
									workRow[PackIsDefaultColumnName] = packIsDefault;
									workRow[PackPrcPackPriceColumnName] = packPackPrice;
									packTable.Rows.Add(workRow);
								}
								else
								{
									DataRow shownPackRow = rowsFound[0];
									shownPackRow.BeginEdit();
									shownPackRow[PackIsDefaultColumnName] = packIsDefault;
									shownPackRow[PackPackNameColumnName] = packPackName;
									shownPackRow[PackPrcPackPriceColumnName] = packPackPrice;
									shownPackRow.EndEdit();
								}

								someChangesWereFound = true;
								break;
							}

							// A modified pack only matters if it is shown. A nonzero delete flag
							// removes the shown row, and a zero flag refreshes its name, default
							// flag and price.
							case DataRowState.Modified:
							{
								string filter = string.Format("{0} = {1}", PackPackIdColumnName, packId.ToString());
								DataRow[] rowsFound = packTable.Select(filter);
								if(rowsFound != null && rowsFound.Length > 0)
								{
									DataRow shownPackRow = rowsFound[0];
									if(packDelflag == 0)
									{
										shownPackRow.BeginEdit();
										shownPackRow[PackIsDefaultColumnName] = packIsDefault;
										shownPackRow[PackPackNameColumnName] = packPackName;
										shownPackRow[PackPrcPackPriceColumnName] = packPackPrice;
										shownPackRow.EndEdit();
									}
									else
									{
										shownPackRow.Delete();
									}

									someChangesWereFound = true;
								}
								break;
							}
				
							// Deleted rows and any other states are ignored here.
							default:
							{
								break;
							}
						
						} // switch(row.RowState)

					} // if(currentArtId == packArtId)

				} // foreach(MainDataSet.PACKRow row in modifiedTable)

				// Committing turns the edits into the current values and drops the rows marked for
				// deletion, so the shown table holds no pending states.
				if(someChangesWereFound)
					packTable.AcceptChanges();

				return someChangesWereFound;
				
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		/// <summary>
		/// Returns a new empty table named after the pack table when nothing is loaded, so callers
		/// never receive null.
		/// </summary>
		System.Data.DataTable INomenclatureFormShowPackDomain.Source
		{
			get
			{
				if(packTable == null)
					return new DataTable(PackTableName);
				return packTable;
			}
		}

		string INomenclatureFormShowPackDomain.SourceName
		{
			get
			{
				return PackTableName;
			}
		}

		string INomenclatureFormShowPackDomain.PackPackNameColumnName
		{
			get
			{
				return PackPackNameColumnName;
			}
		}

		string INomenclatureFormShowPackDomain.PackIsDefaultColumnName
		{
			get
			{
				return PackIsDefaultColumnName;
			}
		}

		string INomenclatureFormShowPackDomain.PackPrcPackPriceColumnName
		{
			get
			{
				return PackPrcPackPriceColumnName;
			}
		}

		#endregion

		/// <summary>
		/// After this, Source returns an empty table until LoadData runs again.
		/// </summary>
		public override void ClearSource()
		{
			packTable = null;
		}

		/// <summary>
		/// Left empty: this domain keeps its rows in packTable, not in tables of the main data set.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
		}
	}
}
