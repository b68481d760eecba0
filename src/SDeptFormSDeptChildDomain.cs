using System;
using System.Data;

using QuaneRen.MP2003.Globals.UserPermission;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// The SDeptForm child domain class.
	/// </summary>
	internal class SDeptFormSDeptChildDomain : ChildBaseDamain, ISDeptFormSDeptDomain, ISDeptFormShowSDeptDomain, ISDeptFormUpdateSDeptDomain, IPermissions
	{
		/// <summary>
		/// Determines the user permissions.
		/// </summary>
		private ICurrentSAUserPermissionsDomain	userPermissions;
		
		/// <summary>
		/// Holds the database manager.
		/// </summary>
		private DBManager						dbManager;

		/// <summary>
		/// Holds the sDepts source table.
		/// </summary>
		private DataTable						showSDeptTable;
		
		/// <summary>
		/// The constructor.
		/// </summary>
		/// <param name="dbManager">The interface to the database.</param>
		/// <param name="mainDataSet">The reference to the main data set.</param>
		/// <param name="userPermissions">The current user permissions.</param>
		public SDeptFormSDeptChildDomain(DBManager dbManager, MainDataSet mainDataSet, ICurrentSAUserPermissionsDomain userPermissions) : base(mainDataSet)
		{
			this.dbManager			= dbManager;
			
			this.userPermissions	= userPermissions;

			// showSDeptTable stays null until LoadData runs; Source and UpdateSource depend on
			// that call coming first.
			showSDeptTable		= null;
		}
		
		#region ISDeptFormSDeptDomain Member
		
		/// <summary>
		/// An interface to the showDomain.
		/// </summary>
		ISDeptFormShowSDeptDomain ISDeptFormSDeptDomain.IShowDomain
		{
			get
			{
				// The same object serves as show, permission and update domain; these properties
				// only narrow the view of it.
				return this;
			}
		}
		
		/// <summary>
		/// An interface to the permission domain.
		/// </summary>
		IPermissions ISDeptFormSDeptDomain.IPermissions
		{
			get
			{
				return this;
			}
		}
		
		/// <summary>
		/// An interface to the updateChildDomain.
		/// </summary>
		ISDeptFormUpdateSDeptDomain ISDeptFormSDeptDomain.IUpdateDomain
		{
			get
			{
				return this;
			}
		}
		#endregion
		
		#region ISDeptFormShowSDeptDomain Member
		
		/// <summary>
		/// Loads all records of TABLE SDEPT into a DataTable.
		/// </summary>
		void ISDeptFormShowSDeptDomain.LoadData()
		{
			QuaneRen.Globals.Log.Write("LoadData()", QuaneRen.Globals.Log.MessageType.Method, this);
			
			try
			{
				// The finished event is sent from finally, so the interface always gets the
				// started and finished pair, even when the query throws.
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				
				SendInfoEventToInterface(DomainResourceManager.GetString(350) );
				
				string txtSql = string.Format("{0},{1},{2},{3}",	SDeptSDeptIdColumnName,
																	SDeptSareaIdColumnName,
																	SDeptSDeptNameColumnName,
																	SDeptDelflagColumnName);
				
				// There is no WHERE on DELFLAG, so rows marked as deleted are loaded too, unlike
				// the SAREA load of the UpdateTxtBinForm domain.
				string txtQuery = string.Format("SELECT {0} FROM {1}",	txtSql,
																		SDeptTableName);
				
				showSDeptTable	    = dbManager.GetDir(txtQuery) as DataTable;
				showSDeptTable.TableName = SDeptTableName;
			}
			catch(Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);
				// throw; rethrows the logged exception with its original stack trace.
				throw;
			}
			finally
			{
				SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
			}
		}
		
		/// <summary>
		/// Updates the source DataTable.
		/// </summary>
		/// <returns>True if changes where made.</returns>
		bool ISDeptFormShowSDeptDomain.UpdateSource()
		{
			QuaneRen.Globals.Log.Write("UpdateSource()", QuaneRen.Globals.Log.MessageType.Method, this);
			
			try
			{
				bool result = false;
				
				// GetChanges returns null when the shared SDEPT table holds no pending changes,
				// and the check below treats that like an empty table.
				MainDataSet.SDEPTDataTable table = (MainDataSet.SDEPTDataTable)ModificationManager.GetInstance().DataSet.SDEPT.GetChanges();
				
				if (table == null || table.Rows.Count == 0)
				{
					return result;
				}
				
				foreach (MainDataSet.SDEPTRow sDeptRow in table)
				{
					DataRowState state = sDeptRow.RowState;
					// Only added and modified rows are copied, and deleted rows are skipped. A
					// soft delete sets DELFLAG and so arrives here as Modified.
					switch (state)
					{
						case DataRowState.Added:
							DataRow newSDeptDataRow = showSDeptTable.NewRow();
							newSDeptDataRow[SDeptSDeptIdColumnName] = sDeptRow.SDEPTID;
							newSDeptDataRow[SDeptSareaIdColumnName] = sDeptRow.SAREAID;
							newSDeptDataRow[SDeptSDeptNameColumnName] = sDeptRow.SDEPTNAME;
							newSDeptDataRow[SDeptDelflagColumnName] = sDeptRow.DELFLAG;
							showSDeptTable.Rows.Add(newSDeptDataRow);
							result = true;
							break;
						case DataRowState.Modified:
							// Rows.Find needs a primary key on showSDeptTable; a changed row that
							// is not in the shown table is passed over and does not set result.
							DataRow sDeptDataRow = showSDeptTable.Rows.Find(new object[]{sDeptRow.SDEPTID});
							if (sDeptDataRow != null)
							{
								sDeptDataRow.BeginEdit();
								sDeptDataRow[SDeptSDeptNameColumnName] = sDeptRow.SDEPTNAME;
								sDeptDataRow[SDeptSareaIdColumnName] = sDeptRow.SAREAID;
								sDeptDataRow[SDeptDelflagColumnName] = sDeptRow.DELFLAG;
								sDeptDataRow.EndEdit();
								result = true;
							}
							break;
					}
				}

				if (result)
				{
					// Marks the copied rows Unchanged, so the display table never carries pending
					// changes of its own.
					showSDeptTable.AcceptChanges();
				}
				
				return result;
			}
			catch (Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);
				throw;
			}
		}
		
		/// <summary>
		/// Gets the source DataTable.
		/// </summary>
		DataTable ISDeptFormShowSDeptDomain.Source
		{
			get
			{
				return showSDeptTable;
			}
		}

		/// <summary>
		/// Gets the name of the sDeptId column of the TABLE SDEPT.
		/// </summary>
		string ISDeptFormShowSDeptDomain.SDeptSDeptIdColumnName
		{
			get
			{
				return SDeptSDeptIdColumnName;
			}
		}

		/// <summary>
		/// Gets the name of the sAreaId column of the TABLE SDEPT.
		/// </summary>
		string ISDeptFormShowSDeptDomain.SDeptSAreaIdColumnName
		{
			get
			{
				return SDeptSareaIdColumnName;
			}
		}

		/// <summary>
		/// Gets the name of the sDeptName column of the TABLE SDEPT.
		/// </summary>
		string ISDeptFormShowSDeptDomain.SDeptSDeptNameColumnName
		{
			get
			{
				return SDeptSDeptNameColumnName;
			}
		}

		/// <summary>
		/// Gets the name of the delflag column of the TABLE SDEPT.
		/// </summary>
		string ISDeptFormShowSDeptDomain.SDeptDelflagColumnName
		{
			get
			{
				return SDeptDelflagColumnName;
			}
		}
		#endregion
		
		#region ISDeptFormUpdateSDeptDomain Member

		/// <summary>
		/// Delets the SDEPT record (Updates the DELFLAG column of the record).
		/// </summary>
		/// <param name="sDeptId">The Id of the SDept record.</param>
		void ISDeptFormUpdateSDeptDomain.Delete(int sDeptId)
		{
			QuaneRen.Globals.Log.Write("Delete(" + sDeptId.ToString() + ")", QuaneRen.Globals.Log.MessageType.Method, this);
			
			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(353));
				
				string selectCondition = string.Format("{0} = {1}", SDeptSDeptIdColumnName, sDeptId.ToString());
				// The SDEPT row is merged into mainDataSet first so that FindBySDEPTID can locate
				// it and the DELFLAG edit is tracked there.
				DataTable dataTable = dbManager.GetDir(SDeptTableName, selectCondition, "", "", false) as DataTable;
				mainDataSet.Merge(dataTable);
				
				SendInfoEventToInterface(DomainResourceManager.GetString(354));
				MainDataSet.SDEPTRow row = mainDataSet.SDEPT.FindBySDEPTID(sDeptId);
				// If the record is missing, nothing is flagged, not even its ARTSDEPT links.
				if (row != null)
				{
					row.BeginEdit();
					row.DELFLAG = 1;
					row.EndEdit();

					// Only links not yet flagged are fetched; the loop then flags every ARTSDEPT
					// row for this sDeptId in mainDataSet, including ones merged earlier.
					selectCondition = string.Format("{0} = {1} AND {2} = 0", ArtSDeptSDeptIdColumnName, sDeptId.ToString(), 
																			 ArtSDeptDelflagColumnName);
					dataTable = dbManager.GetDir(ArtSDeptTableName, selectCondition, "", "", false) as DataTable;
					
					mainDataSet.Merge(dataTable);
					foreach (MainDataSet.ARTSDEPTRow artSDeptdRow in mainDataSet.ARTSDEPT)
					{
						if (artSDeptdRow.SDEPTID != sDeptId) continue;
						artSDeptdRow.BeginEdit();
						artSDeptdRow.DELFLAG = 1;
						artSDeptdRow.EndEdit();
					}
				}
			}
			catch(Exception e)
			{
				QuaneRen.Globals.Log.Write(e, this);
				throw;
			}
		}
		
		#endregion

		#region IPermissions Members

		/// <summary>
		/// Gets if the logged user has the permission to create records.
		/// </summary>
		bool IPermissions.MayCreate 
		{
			get 
			{
				return HasPermission(Permission.Create);
			}
		}

		/// <summary>
		/// Gets if the logged user has the permission to modify records.
		/// </summary>
		bool IPermissions.MayModify
		{
			get 
			{
				return HasPermission(Permission.Modify);
			}
		}

		/// <summary>
		/// Gets if the logged user has the permission to delete records.
		/// </summary>
		bool IPermissions.MayDelete
		{
			get 
			{
				return HasPermission(Permission.Delete);
			}
		}

		/// <summary>
		/// Gets if the logged user has the permission to browse deleted records.
		/// </summary>
		bool IPermissions.MayBrowseDeleted
		{
			get 
			{
				return HasPermission(Permission.BrowseDeleted);
			}
		}

		/// <summary>
		/// Gets if the logged user has the permission to restore deleted records.
		/// </summary>
		bool IPermissions.MayRestore
		{
			get 
			{
				return HasPermission(Permission.Restore);
			}
		}

		#endregion
		
		#region ChildBaseDamain Members
		
		/// <summary>
		/// Clears the source DataViews and the source DataTables.
		/// </summary>
		public override void ClearSource()
		{
			showSDeptTable = null;
		}

		/// <summary>
		/// Clears DataSet tables used by the domain and his child domains.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			mainDataSet.SDEPT.Clear();
			mainDataSet.ARTSDEPT.Clear();
		}

		#endregion
		
		#region Private Method
		
		/// <summary>
		/// Determines if the logged user has the specific permission.
		/// </summary>
		/// <param name="permission">The permission.</param>
		/// <returns>True if the logged user has the permission or false.</returns>
		private bool HasPermission(Permission permission)
		{        
			Permission DPermissions = (Permission)userPermissions.GetPermissions(PermissionObject.SDepartments);
			// All bits of the requested permission must be present. With Create and Modify
			// granted, asking for Create gives true and asking for Delete gives false.
			return (DPermissions & permission) == permission;
		}

		#endregion
	}
}
