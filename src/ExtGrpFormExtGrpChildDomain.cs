/*
 * Serves the extended-group tree of the form. LoadData reads every extended group, deleted ones
 * included, into showExtGrpTable, and UpdateSource mirrors pending EXTGRP changes from the
 * ModificationManager data set into it. Edits go through the shared mainDataSet instead: Delete
 * and SetGroupParent first merge the affected rows from the database into its EXTGRP and ARTEXTGRP
 * tables and then change them there. ClearUsedMainDataSetTables empties those two tables. The
 * IPermissions members answer from the current user's rights on the Shop permission object. One
 * instance stands behind all facet properties, each of which returns this.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.UserPermission;
using System.Runtime.CompilerServices;

namespace QuaneRen.MP2003.SAManager.Domain
{
	class ExtGrpFormExtGrpChildDomain : ChildBaseDamain, IExtGrpFormExtGrpDomain, IExtGrpFormShowExtGrpDomain, IExtGrpFormUpdateExtGrpDomain, IPermissions
	{
		/// <summary>
		/// Source of the rights bitmask read by HasPermission.
		/// </summary>
		ICurrentSAUserPermissionsDomain userPermissions;
		DBManager dbManager;
		/// <summary>
		/// Display table built by LoadData; null before that and after ClearSource.
		/// </summary>
		DataTable showExtGrpTable;

		public ExtGrpFormExtGrpChildDomain(DBManager dbManager, MainDataSet mainDataSet, ICurrentSAUserPermissionsDomain userPermissions)
		: base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.userPermissions = userPermissions;
			showExtGrpTable = null;
		}

		IExtGrpFormShowExtGrpDomain IExtGrpFormExtGrpDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		IPermissions IExtGrpFormExtGrpDomain.IPermissions
		{
			get
			{
				return this;
			}
		}

		IExtGrpFormUpdateExtGrpDomain IExtGrpFormExtGrpDomain.IUpdateDomain
		{
			get
			{
				return this;
			}
		}	
	
#region IExtGrpFormExtGrpShowDomain members
		
		void IExtGrpFormShowExtGrpDomain.LoadData()
		{
			Log.Write("LoadData()", Log.MessageType.FuncStart, this);
			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(this.DomainResourceManager.GetString("ExtGrp.FormLoadMessage"));

				string columns = string.Format(
"{0},{1},{2},{3},{4}", 
    this.ExtGrpExtGrpIdColumnName,
    this.ExtGrpSareaIdColumnName,    
    this.ExtGrpExtGrpNameColumnName, 
    this.ExtGrpParentExtGrpIdColumnName, 
    this.ExtGrpDelflagColumnName
);

				// No WHERE clause, so deleted groups load too, along with their delete flag column
				// for the caller to filter on.
				string queryString = string.Format("SELECT {0} FROM {1}", columns, this.ExtGrpTableName);
				
				showExtGrpTable = null;		    	
				showExtGrpTable = dbManager.GetDir(queryString);		
				showExtGrpTable.TableName = this.ExtGrpTableName;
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
		
		
		Boolean IExtGrpFormShowExtGrpDomain.UpdateSource()
		{
			Log.Write("UpdateSource()", Log.MessageType.FuncStart, this);			
			try
			{				
				Boolean isChanged = false;
				
				// GetChanges returns null when EXTGRP has no pending changes; a null or empty
				// result ends here with false.
				MainDataSet.EXTGRPDataTable extGrpDataTable = (MainDataSet.EXTGRPDataTable) ModificationManager.GetInstance().DataSet.EXTGRP.GetChanges();
				if (extGrpDataTable == null || extGrpDataTable.Rows.Count == 0)
				{
					return isChanged;
				}
				
				foreach (MainDataSet.EXTGRPRow extGrpRow in extGrpDataTable)
				{					
					switch  (extGrpRow.RowState)
					{
						// A new group copies all five shown columns, and a null parent id is
						// stored as DBNull so the group stays a root.
						case DataRowState.Added:
							DataRow newRow = showExtGrpTable.NewRow();
							newRow[ExtGrpExtGrpIdColumnName] = extGrpRow.EXTGRPID;
							if (extGrpRow.IsPARENTEXTGRPIDNull())
							{
								newRow[ExtGrpParentExtGrpIdColumnName] = DBNull.Value;
							}
							else
							{
								newRow[ExtGrpParentExtGrpIdColumnName] = extGrpRow.PARENTEXTGRPID;
							}
							newRow[ExtGrpExtGrpNameColumnName] = extGrpRow.EXTGRPNAME;
							newRow[ExtGrpSareaIdColumnName] = extGrpRow.SAREAID;
							newRow[ExtGrpDelflagColumnName] = extGrpRow.DELFLAG;
							showExtGrpTable.Rows.Add(newRow);
							isChanged = true;
							break;						
						// An edited group overwrites every column but its id. A group not present
						// in the table is skipped, and rows in other states, deleted ones
						// included, are ignored.
						case DataRowState.Modified :							
							DataRow runtimeExtGrpRow = showExtGrpTable.Rows.Find(extGrpRow.EXTGRPID);
							if (runtimeExtGrpRow != null)
							{
								runtimeExtGrpRow.BeginEdit();
								runtimeExtGrpRow[ExtGrpExtGrpNameColumnName] = extGrpRow.EXTGRPNAME;
								if (extGrpRow.IsPARENTEXTGRPIDNull())
								{
									runtimeExtGrpRow[ExtGrpParentExtGrpIdColumnName] = DBNull.Value;
								}
								else
								{
									runtimeExtGrpRow[ExtGrpParentExtGrpIdColumnName] = extGrpRow.PARENTEXTGRPID;
								}
								runtimeExtGrpRow[ExtGrpSareaIdColumnName] = extGrpRow.SAREAID;
								runtimeExtGrpRow[ExtGrpDelflagColumnName] = extGrpRow.DELFLAG;
								runtimeExtGrpRow.EndEdit();
								isChanged = true;
							}							
							break;
					}
				}
				
				if (isChanged)
				{
					// Commits the mirrored edits so the display table carries no pending changes
					// of its own.
					showExtGrpTable.AcceptChanges();
				}
				
				return isChanged;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		DataTable IExtGrpFormShowExtGrpDomain.Source
		{
			get
			{
				return this.showExtGrpTable;
			}
		}

		String IExtGrpFormShowExtGrpDomain.ExtGrpExtGrpIdColumnName
		{
			get
			{
				return this.ExtGrpExtGrpIdColumnName;
			}
		}
		
		String IExtGrpFormShowExtGrpDomain.ExtGrpSareaIdColumnName
		{
			get
			{
				return this.ExtGrpSareaIdColumnName;
			}
		}
		
		String IExtGrpFormShowExtGrpDomain.ExtGrpExtGrpNameColumnName
		{
			get
			{
				return this.ExtGrpExtGrpNameColumnName;
			}
		}
		
		String IExtGrpFormShowExtGrpDomain.ExtGrpParentGrpIdColumnName
		{
			get
			{
				return this.ExtGrpParentExtGrpIdColumnName;
			}
		}

		String IExtGrpFormShowExtGrpDomain.ExtGrpDelflagColumnName
		{
			get
			{
				return this.ExtGrpDelflagColumnName;
			}
		}
		
#endregion IExtGrpFormExtGrpShowDomain members
		
#region IExtGrpFormExtGrpUpdateDomain members
		
		/// <summary>
		/// Marks a group and every group below it as deleted, together with their article links.
		/// Nothing is written to the database here; only mainDataSet rows are changed.
		/// </summary>
		void IExtGrpFormUpdateExtGrpDomain.Delete(Int32 extGrpId)
		{
			string methodName = string.Format("Delete({0})", extGrpId.ToString());
			Log.Write(methodName, Log.MessageType.FuncStart, this);			
			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString("ExtGrp.FormDeleteMessage"));
				LoadExtGrpRecordIntoMainDataSet(extGrpId);
				// Walks the tree depth first, so for group 3 with child 8 and grandchild 11, rows
				// 3, 8 and 11 all end up in mainDataSet.EXTGRP.
				LoadChildExtGrpRecordsIntoMainDataSet(extGrpId);

				SendInfoEventToInterface(DomainResourceManager.GetString("ExtGrp.FormDeleteUpdateMessage"));
				// The loop covers every row in mainDataSet.EXTGRP, including any left there from
				// earlier calls; ClearUsedMainDataSetTables empties that table.
				foreach(MainDataSet.EXTGRPRow extGrpRow in mainDataSet.EXTGRP)
				{
					if (extGrpRow != null)
					{
						extGrpRow.BeginEdit();
						extGrpRow.DELFLAG = 1;
						extGrpRow.EndEdit();
						
						LoadArtExtGrpRecordsIntoMainDataSet(extGrpRow.EXTGRPID);
						// After each group's links are merged in, every ARTEXTGRP row in
						// mainDataSet gets delete flag 1, so links loaded for earlier groups are
						// set again.
						foreach(MainDataSet.ARTEXTGRPRow artExtGrpRow in mainDataSet.ARTEXTGRP)
						{
							artExtGrpRow.BeginEdit();
							artExtGrpRow.DELFLAG = 1;
							artExtGrpRow.EndEdit();
						}
					}
				}
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		/// <summary>
		/// Synchronized locks on this instance for the whole call, so concurrent calls on one
		/// object run one after another.
		/// </summary>
		[ MethodImpl( MethodImplOptions.Synchronized ) ]
		void IExtGrpFormUpdateExtGrpDomain.SetGroupParent(Int32 extGrpId, Int32 parentGrpId)
		{
			string methodName = string.Format("Delete({0})", extGrpId.ToString());
			Log.Write(methodName, Log.MessageType.FuncStart, this);			
			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString("ExtGrp.FormDeleteMessage"));
				this.LoadExtGrpRecordIntoMainDataSet(extGrpId);

				SendInfoEventToInterface(DomainResourceManager.GetString("ExtGrp.FormDeleteUpdateMessage"));
				// Sets the new parent on every row in mainDataSet.EXTGRP, which after the load
				// above holds the requested group along with any rows already there.
				foreach(MainDataSet.EXTGRPRow extGrpRow in mainDataSet.EXTGRP)
				{
					if (extGrpRow != null)
					{
						extGrpRow.BeginEdit();
						extGrpRow.PARENTEXTGRPID = parentGrpId;
						extGrpRow.EndEdit();
					}
				}
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}
#endregion IExtGrpFormExtGrpUpdateDomain members

#region IPermissions members
		
		Boolean IPermissions.MayCreate
		{
			get
			{
				return this.HasPermission(Permission.Create);
			}
		}

		Boolean IPermissions.MayModify
		{
			get
			{
				return this.HasPermission(Permission.Modify);
			}
		}

		Boolean IPermissions.MayDelete
		{
			get
			{
				return this.HasPermission(Permission.Delete);
			}
		}

		Boolean IPermissions.MayBrowseDeleted
		{
			get
			{
				return this.HasPermission(Permission.BrowseDeleted);
			}
		}

		Boolean IPermissions.MayRestore
		{
			get
			{
				return this.HasPermission(Permission.Restore);
			}
		}

#endregion IPermissions members
		
		public override void ClearSource()
		{
			this.showExtGrpTable = null;
		}
		
		public override void ClearUsedMainDataSetTables()
		{
			// Removes the rows that Delete and SetGroupParent merged in and edited.
			this.mainDataSet.EXTGRP.Clear();
			this.mainDataSet.ARTEXTGRP.Clear();
		}
		
		private void LoadExtGrpRecordIntoMainDataSet(Int32 extGrpId)
		{
			string methodName = string.Format("LoadExtGrpRecordIntoMainDataSet({0})", extGrpId.ToString());
			Log.Write(methodName, Log.MessageType.FuncStart, this);			
			
			string condition = string.Format("{0} = {1}", ExtGrpExtGrpIdColumnName, extGrpId.ToString());

			// Fetches the row with this id and merges it into mainDataSet.
			DataTable extGrp = dbManager.GetDir(this.ExtGrpTableName, condition, "", "", false);			
			this.mainDataSet.Merge(extGrp);
			extGrp.Clear();
		}
		
		/// <summary>
		/// Recursion ends at groups with no children. For each child row, that child's subtree is
		/// loaded first, and then this level's fetched child table is merged.
		/// </summary>
		private void LoadChildExtGrpRecordsIntoMainDataSet(Int32 parentExGroupId)
		{
			string methodName = string.Format("LoadChildExtGrpRecordsIntoMainDataSet({0})", parentExGroupId.ToString());
			Log.Write(methodName, Log.MessageType.FuncStart, this);			

			string condition = string.Format("{0} = {1}", ExtGrpParentExtGrpIdColumnName, parentExGroupId.ToString());

			DataTable extGrp = dbManager.GetDir(this.ExtGrpTableName, condition, "", "", false);			
			foreach (DataRow row in extGrp.Rows)
			{
				Int32 extGrpId = Convert.ToInt32(row[ExtGrpExtGrpIdColumnName]);
				this.LoadChildExtGrpRecordsIntoMainDataSet(extGrpId);
				this.mainDataSet.Merge(extGrp);
			}
		}
		
		private void LoadArtExtGrpRecordsIntoMainDataSet(Int32 extGrpId)
		{
			string methodName = string.Format("LoadArtExtGrpRecordsIntoDataSet({0})", extGrpId.ToString());
			Log.Write(methodName, Log.MessageType.FuncStart, this);			

			// Only link rows with delete flag 0 are fetched, so links already marked deleted are
			// not loaded again.
			string condition = string.Format("{0} = {1} AND {2} = 0", ArtExtGrpExtGrpIdColumnName, extGrpId.ToString(), ArtExtGrpDelflagColumnName);

			DataTable artExtGrp = dbManager.GetDir(this.ArtExtGrpTableName, condition, "", "", false);			
			this.mainDataSet.Merge(artExtGrp);
		}
		
		/// <summary>
		/// True only when every bit of the requested permission is set in the user's Shop rights.
		/// Example: rights Create|Modify checked for Modify give Modify &amp; Modify = Modify, so
		/// true; checked for Delete they give 0, so false.
		/// </summary>
		private Boolean HasPermission(Permission permission)
		{
			Permission currentPermissions = userPermissions.GetPermissions(PermissionObject.Shop);
			currentPermissions = currentPermissions & permission;
			return currentPermissions == permission;
		}
	}
}
