/*
 * Supplies the article list for the extended-group form. Articles of one group are read into a
 * private DataTable wrapped in a DataView, and each row carries a computed in-group flag.
 * LoadDataAndSightData sets that flag for articles already linked to a given extended group and
 * filters the view to flag 0, so only unlinked articles show. SetSignOfExtGrp later flips flags on
 * the same table, which moves rows in or out of that filtered view. UpdateSource folds pending ART
 * changes from the ModificationManager data set into the table. A load call must come first, since
 * both of those methods read artSource.Table.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.UserPermission;

namespace QuaneRen.MP2003.SAManager.Domain
{
	class ExtGrpFormArtChildDomain : ChildBaseDamain, IExtGrpFormArtDomain, IExtGrpFormShowArtDomain
	{
		DBManager dbManager;
		/// <summary>
		/// The view handed out as Source; null until a load runs and again after ClearSource.
		/// </summary>
		DataView artSource;
		/// <summary>
		/// Name of the constant column LoadArtTable adds; 1 marks an article as linked to the
		/// extended group, 0 as not.
		/// </summary>
		String artIsInExtGrpColumnName;

		public ExtGrpFormArtChildDomain(DBManager dbManager, MainDataSet mainDataSet)
		: base(mainDataSet)
		{
			this.dbManager = dbManager;
			artSource = null;
			artIsInExtGrpColumnName = "artIsInExtGrp";
		}

#region IExtGrpFormArtDomain members
		
		IExtGrpFormShowArtDomain IExtGrpFormArtDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

#endregion IExtGrpFormArtDomain members

#region IExtGrpFormArtShowDomain
		
		/// <summary>
		/// Builds a fresh, unfiltered view over the group's non-deleted articles, all with flag 0;
		/// the finished event fires in finally, so it is raised on failure as well.
		/// </summary>
		void IExtGrpFormShowArtDomain.LoadData(Int32 grpId)
		{
			string methodName = string.Format("LoadData({0})", grpId.ToString());
			Log.Write(methodName, Log.MessageType.FuncStart, this);
			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(this.DomainResourceManager.GetString("FindArt.UpdatingDataSourceMessage"));

				artSource = null;		    	
				artSource = new DataView();
				artSource.Table = LoadArtTable(grpId);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}
		
		void IExtGrpFormShowArtDomain.LoadDataAndSightData(Int32 grpId, Int32? extGrpId)
		{
			string methodName = string.Format("LoadDataAndSightData({0},{1})", grpId.ToString(), extGrpId == null ? "null" : extGrpId.ToString());
			Log.Write(methodName, Log.MessageType.FuncStart, this);
			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(this.DomainResourceManager.GetString("FindArt.UpdatingDataSourceMessage"));
				DataTable artTable = LoadArtTable(grpId);
				
			    // Links are looked up only when an extended group is given and the group has
			    // articles; otherwise every flag stays 0 and the filter below shows all rows.
			    if (extGrpId != null && artTable.Rows.Count != 0)
			    {
			    	DataTable artExtGrpTable = LoadArtExtGrpTable((Int32) extGrpId);
			    	foreach (DataRow artExtGroupRow in artExtGrpTable.Rows)
			    	{
			    		// Each link row is matched to an article by id, and links whose article is
			    		// not in this group find no row and are skipped. Example: group articles
			    		// 5, 7 and 9 with links for 7 and 20 set the flag on 7 only, so the view
			    		// shows 5 and 9.
			    		Int32 artId = (Int32) artExtGroupRow[ArtExtGrpArtIdColumnName];
			    		String condition = string.Format("{0} = {1}", ArtArtIdColumnName, artId.ToString());
			    		DataRow[] artRowArray = artTable.Select(condition);
			    		if (artRowArray.Length != 0)
			    		{
			    			DataRow artRow = artRowArray[0];
			    			artRow.BeginEdit();
			    			artRow[artIsInExtGrpColumnName] = 1;
			    			artRow.EndEdit();
			    		}
			    	}
			    	artExtGrpTable = null;
			    }		
						
				artSource = null;		    	
				artSource = new DataView();
				artSource.Table = artTable;
				// Only flag-0 rows, the articles not yet linked, stay visible.
				artSource.RowFilter = String.Format("{0} = 0", this.artIsInExtGrpColumnName);
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}
		
		void IExtGrpFormShowArtDomain.SetSignOfExtGrp(Int32[] artIds, Boolean artIsInExtGrp)
		{
			string methodName = string.Format("Int32[] artIds,{0})", artIsInExtGrp.ToString());
			Log.Write(methodName, Log.MessageType.FuncStart, this);
			try
			{
				// No-op when the loaded table holds no rows.
				DataTable artTable = artSource.Table;
				if (artTable == null || artTable.Rows.Count == 0)
				{
					return;
				}
				
		    	foreach (Int32 artId in artIds)
		    	{
		    		// Rows.Find searches by the table's primary key, and ids with no matching row
		    		// are ignored. Under the flag-0 filter, setting true hides a row and setting
		    		// false shows it again.
		    		DataRow artRow = artTable.Rows.Find(artId);
		    		if (artRow != null)
		    		{
		    			artRow.BeginEdit();
		    			artRow[artIsInExtGrpColumnName] = artIsInExtGrp ? 1 : 0;
		    			artRow.EndEdit();
		    		}
		    	}
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}
		
		Boolean IExtGrpFormShowArtDomain.UpdateSource()
		{
			Log.Write("UpdateSource()", Log.MessageType.FuncStart, this);			
			try
			{
				Boolean isChanged = false;
				
				// GetChanges returns null when the ART table has no pending changes, so both that
				// and an empty result end here with false.
				MainDataSet.ARTDataTable artDataTable = (MainDataSet.ARTDataTable) ModificationManager.GetInstance().DataSet.ART.GetChanges();
				if (artDataTable == null || artDataTable.Rows.Count == 0)
				{
					return isChanged;
				}
				
				DataTable artTable = artSource.Table;
				foreach (MainDataSet.ARTRow artRow in artDataTable)
				{
					switch  (artRow.RowState)
					{
						// Added rows copy id, code and name; the in-group flag is not set here.
						case DataRowState.Added:
							DataRow runtimeArtRow = artTable.NewRow();
							runtimeArtRow[ArtArtIdColumnName] = artRow.ARTID;
							runtimeArtRow[ArtArtCodeColumnName] = artRow.ARTCODE;
							runtimeArtRow[ArtArtNameColumnName] = artRow.ARTNAME;
							artTable.Rows.Add(runtimeArtRow);
							isChanged = true;
							break;						
						// An edited article refreshes its code and name while its delete flag is
						// 0; otherwise its row is deleted here, and AcceptChanges below removes
						// it. Modified rows with no match, such as articles of another group, are
						// ignored, as are rows in any other state.
						case DataRowState.Modified :							
							runtimeArtRow = artTable.Rows.Find(artRow.ARTID);
							if (runtimeArtRow != null)
							{
								runtimeArtRow.BeginEdit();
								if ( artRow.DELFLAG == 0)
								{
									runtimeArtRow[ArtArtCodeColumnName] = artRow.ARTCODE;
									runtimeArtRow[ArtArtNameColumnName] = artRow.ARTNAME;
								}
								else
								{
									runtimeArtRow.Delete();
								}
								runtimeArtRow.EndEdit();
								isChanged = true;
							}
							break;
					}
				}
				
				if (isChanged)
				{
					// Commits the copied edits so the table holds no pending changes of its own.
					artTable.AcceptChanges();
				}
				
				return isChanged;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		DataView IExtGrpFormShowArtDomain.Source
		{
			get
			{
				return this.artSource;
			}
		}

		String IExtGrpFormShowArtDomain.ArtIdColumnName
		{
			get
			{
				return ArtArtIdColumnName;
			}
		}
		
		String IExtGrpFormShowArtDomain.ArtCodeColumnName
		{
			get
			{
				return ArtArtCodeColumnName;
			}
		}
		
		String IExtGrpFormShowArtDomain.ArtNameColumnName
		{
			get
			{
				return ArtArtNameColumnName;
			}
		}
		
#endregion IExtGrpFormArtShowDomain
		
		public override void ClearSource()
		{
			this.artSource = null;
		}
		
		/// <summary>
		/// Empty because this domain reads into its own tables and puts nothing into mainDataSet.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
		}
		
		/// <summary>
		/// Example for group 12: SELECT id, code, name and 0 as artIsInExtGrp FROM the article
		/// table WHERE group id = 12 AND delete flag = 0, so deleted articles are left out.
		/// </summary>
		private DataTable LoadArtTable(Int32 grpId)
		{
			string columns = 
    			this.ArtArtIdColumnName + "," +
    			this.ArtArtCodeColumnName + "," +
    			this.ArtArtNameColumnName + 
    			",0 as " + this.artIsInExtGrpColumnName ;

			string condition = string.Format("{0} = {1} AND {2} = 0", ArtGrpIdColumnName, grpId.ToString(), this.ArtDelflagColumnName);
			string queryString = string.Format("SELECT {0} FROM {1} WHERE {2}", columns, this.ArtTableName, condition);
			
			DataTable artTable = dbManager.GetDir(queryString);
			// The flag is written later by LoadDataAndSightData and SetSignOfExtGrp, so the column
			// is made writable here in case the loaded constant column arrives read-only.
			artTable.Columns[artIsInExtGrpColumnName].ReadOnly = false;
			artTable.TableName = this.ArtTableName;
			return artTable;
		}
		
		private DataTable LoadArtExtGrpTable(Int32 extGrpId)
		{
			// Only link rows whose delete flag is 0 are returned, so removed links do not count as
			// membership.
			string condition = string.Format("{0} = 0 AND {1} = {2}", this.ArtExtGrpDelflagColumnName, this.ArtExtGrpExtGrpIdColumnName, extGrpId);
			DataTable artExtGrpTable = dbManager.GetDir(this.ArtExtGrpTableName, condition, "", "", false);
			return artExtGrpTable;
		}

	}
}
