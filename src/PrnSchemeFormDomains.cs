/*
 * Domain objects behind the print scheme list and the print scheme edit windows. The list domain
 * reads scheme ids and names into a private table, keeps it in step with pending changes in the
 * modification manager's data set, and performs soft deletes. A soft delete merges the scheme row
 * and every row that points to it into the shared MainDataSet, flags the scheme and its group
 * links as deleted, and clears the scheme reference held by areas, places and halls. The edit
 * window uses a parent domain holding three child domains: one for a single scheme, one for the
 * group list, and one for group-to-scheme links. All changes are made on rows of the shared
 * MainDataSet, not through SQL statements written here.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using UserPermission = QuaneRen.MP2003.Globals.UserPermission;

namespace QuaneRen.MP2003.SAManager.Domain
{
	//
	//Префикс имен PrnScheme укзывает на то, что конкретный метод
	//работает с схемой печати (PrnScheme).
	//Префикс имен PrnSchemeForm укзывает на то, что конкретный метод
	//работает с окнами форм Список схем печати и Схема печати (PrnSchemeForm).
	//Префикс имен UpdatePrnSchemeForm указывает на то, что конкретный
	//работает с окном Обновление схемы печати (UpdatePrnSchemeForm).
	//

	#region PrnSchemeFormPrnSchemeChildDomain
	internal class PrnSchemeFormPrnSchemeChildDomain:
		ChildBaseDamain, IPrnSchemeFormPrnSchemeDomain, 
		IPrnSchemeFormShowPrnSchemeDomain, 
		IPrnSchemeFormUpdatePrnSchemeDomain
	{
		/// <summary>
		/// Used only for reads here: list queries, single-record lookups and the latest key.
		/// </summary>
		private DBManager dbManager;
		/// <summary>
		/// List shown by the form; null until LoadNotDeletedData or LoadDeletedData runs, and null
		/// again after ClearSource. UpdateSource needs it loaded.
		/// </summary>
		private DataTable prnSchemeTable;
		/// <summary>
		/// Permission set for the PrintScheme object, built from the current user's permissions.
		/// </summary>
		private Permissions permissions;

		public PrnSchemeFormPrnSchemeChildDomain(DBManager dbManager, 
			MainDataSet mainDataSet, ICurrentSAUserPermissionsDomain userPermissions):
			base(mainDataSet)
		{
			this.dbManager = dbManager;
			permissions = new Permissions(userPermissions, 
				UserPermission.PermissionObject.PrintScheme);
			prnSchemeTable = null;
		}

		#region IPrnSchemeFormPrnSchemeDomain interface members
		IPermissions IPrnSchemeFormPrnSchemeDomain.IPermissions
		{
			get
			{
				return permissions;
			}
		}

		IPrnSchemeFormShowPrnSchemeDomain IPrnSchemeFormPrnSchemeDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		IPrnSchemeFormUpdatePrnSchemeDomain IPrnSchemeFormPrnSchemeDomain.IUpdateDomain
		{
			get
			{
				return this;
			}
		}
		#endregion

		#region IPrnSchemeFormShowPrnSchemeDomain interface members
		/// <summary>
		/// Replaces the list table with the id and name of every scheme whose delete flag is 0. The
		/// finally block sends UpdatingWasFinished even when the query throws, so the interface
		/// always receives a finished event to match the started one.
		/// </summary>
		void IPrnSchemeFormShowPrnSchemeDomain.LoadNotDeletedData()
		{
			Log.Write("LoadNotDeletedData()", Log.MessageType.Medium, this);
			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(
					DomainResourceManager.GetString(12000));
				string selectedColumns = string.Format("{0},{1}",
					PrnSchemePrnSchemeIdColumnName, PrnSchemePrnSchemeNameColumnName);
				string whereString = 
					string.Format("{0} = 0", PrnSchemeDelflagColumnName);
				string sqlString = 
					string.Format("SELECT {0} FROM {1} WHERE {2}", 
					selectedColumns, PrnSchemeTableName, whereString);
				prnSchemeTable = dbManager.GetDir(sqlString);
				prnSchemeTable.TableName = PrnSchemeTableName;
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

		/// <summary>
		/// Same query as LoadNotDeletedData with the flag test reversed, so the list holds only
		/// soft-deleted schemes.
		/// </summary>
		void IPrnSchemeFormShowPrnSchemeDomain.LoadDeletedData()
		{
			Log.Write("LoadDeletedData()", Log.MessageType.Medium, this);
			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(
					DomainResourceManager.GetString(12000));
				string selectedColumns = string.Format("{0},{1}",
					PrnSchemePrnSchemeIdColumnName, PrnSchemePrnSchemeNameColumnName);
				string whereString = 
					string.Format("{0} = 1", PrnSchemeDelflagColumnName);
				string sqlString = 
					string.Format("SELECT {0} FROM {1} WHERE {2}", 
					selectedColumns, PrnSchemeTableName, whereString);
				prnSchemeTable = dbManager.GetDir(sqlString);
				prnSchemeTable.TableName = PrnSchemeTableName;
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

		/// <summary>
		/// Copies pending PRNSCHEME changes from the modification manager's data set into the list
		/// table and returns true if any list row changed. Added rows are appended. A modified row
		/// that was live and is still live (old and new flag 0) only gets its name updated. For any
		/// other flag pair, the matching list row is removed. For example, 0 to 1 removes a scheme
		/// that was just deleted. Modified rows missing from the list, and rows in any other state,
		/// are ignored.
		/// </summary>
		bool IPrnSchemeFormShowPrnSchemeDomain.UpdateSource()
		{
			Log.Write("UpdateSource()", Log.MessageType.Medium, this);
			try
			{
				bool flag = false;

				MainDataSet.PRNSCHEMEDataTable changeDatatable = (MainDataSet.PRNSCHEMEDataTable)
					ModificationManager.GetInstance().DataSet.PRNSCHEME.GetChanges();

				// If no changes are pending, GetChanges returns null. Both the null and the empty
				// case return false without touching the list.
				if(changeDatatable == null || changeDatatable.Rows.Count == 0)
				{
					return flag;
				}

				DataRow dataRow;
				foreach(MainDataSet.PRNSCHEMERow row in changeDatatable.Rows)
				{
					DataRowState rowState = row.RowState;
					switch(rowState)
					{
						case DataRowState.Added:
							dataRow = prnSchemeTable.NewRow();
							dataRow[PrnSchemePrnSchemeIdColumnName] = row.PRNSCHEMEID;
							dataRow[PrnSchemePrnSchemeNameColumnName] = row.PRNSCHEMENAME;
							prnSchemeTable.Rows.Add(dataRow);
							flag = true;
							break;
						case DataRowState.Modified:
							// Reads the flag as it was before editing. Comparing it with the
							// current value is what separates a rename from a delete or restore.
							short oldDelflag = (short)row[PrnSchemeDelflagColumnName,
															 DataRowVersion.Original];
							short newDelflag = row.DELFLAG;
							// Find looks up by the list table's primary key, so the table returned
							// by GetDir must carry a key on the id column.
							DataRow existRow = prnSchemeTable.Rows.Find(row.PRNSCHEMEID);
							if(oldDelflag == 0 && newDelflag == 0)
							{
								if(existRow != null)
								{
									existRow[PrnSchemePrnSchemeNameColumnName] = row.PRNSCHEMENAME;
									flag = true;
								}
							}
							else if(existRow != null)
							{
								existRow.Delete();
								flag = true;
							}
							break;
					}
				}
				// AcceptChanges makes the Delete calls above remove rows physically and clears the
				// Added and Modified states. Without it the list would carry pending states into
				// later syncs.
				if(flag)
				{
					prnSchemeTable.AcceptChanges();
				}
				return flag;
			}	
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		DataTable IPrnSchemeFormShowPrnSchemeDomain.Source
		{
			get
			{
				return prnSchemeTable;
			}
		}

		string IPrnSchemeFormShowPrnSchemeDomain.PrnSchemeIdColumnName
		{
			get
			{
				return PrnSchemePrnSchemeIdColumnName;
			}
		}

		string IPrnSchemeFormShowPrnSchemeDomain.PrnSchemeNameColumnName
		{
			get
			{
				return PrnSchemePrnSchemeNameColumnName;
			}
		}
		#endregion

		#region IPrnSchemeFormUpdatePrnSchemeDomain interface members
		/// <summary>
		/// Soft-deletes a scheme and cascades to its dependents. If the scheme is missing or
		/// already flagged, nothing is merged or changed. Otherwise the scheme row gets DELFLAG 1,
		/// its live group links are flagged, and live areas, places and halls pointing to it get a
		/// null scheme id. All of this happens only in MainDataSet rows.
		/// </summary>
		void IPrnSchemeFormUpdatePrnSchemeDomain.Delete(int prnSchemeId)
		{
			string logString = 
				string.Format("Delete({0})", prnSchemeId.ToString());
			Log.Write(logString, Log.MessageType.Medium, this);
			try
			{
				SendInfoEventToInterface(
					DomainResourceManager.GetString(12001));
				DataTable prnSchemeTable = LoadPrnSchemeTableRecord(prnSchemeId);
				if(prnSchemeTable.Rows.Count != 0)
				{
					// The record is merged into the shared data set so that the typed row can be
					// found and edited there.
					mainDataSet.Merge(prnSchemeTable);
					SendInfoEventToInterface(
						DomainResourceManager.GetString(12002));
					MainDataSet.PRNSCHEMERow row = 
						mainDataSet.PRNSCHEME.FindByPRNSCHEMEID(prnSchemeId);
					if(row != null)
					{
						row.DELFLAG = 1;
					}
					DeletePrnGrpPrnSchemeTableRecords(prnSchemeId);
					SetSareaRecordToNull(prnSchemeId);
					SetPlaceRecordToNull(prnSchemeId);
					SetHallRecordToNull(prnSchemeId);
				}
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}
		#endregion

		/// <summary>
		/// Drops the list reference only; the shared tables are cleared separately by
		/// ClearUsedMainDataSetTables.
		/// </summary>
		public override void ClearSource()
		{
			prnSchemeTable = null;
		}

		/// <summary>
		/// Clears the five shared tables that Delete may fill.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			mainDataSet.PRNSCHEME.Clear();
			mainDataSet.SAREA.Clear();
			mainDataSet.PLACE.Clear();
			mainDataSet.HALL.Clear();
			mainDataSet.PRNGRPPRNSCHEME.Clear();
		}

		#region Private methods
		/// <summary>
		/// Returns the scheme row with this id only if its delete flag is 0. An empty table tells
		/// Delete to stop.
		/// </summary>
		private DataTable LoadPrnSchemeTableRecord(int prnSchemeId)
		{
			string whereString = string.Format("{0} = {1} AND {2} = 0", 
				PrnSchemePrnSchemeIdColumnName, prnSchemeId.ToString(), 
				PrnSchemeDelflagColumnName);
			return dbManager.GetDir(PrnSchemeTableName, whereString, "", "", false);
		}

		/// <summary>
		/// Loads the live link rows for the scheme, merges them, then sets DELFLAG 1 on each row
		/// present in the shared PRNGRPPRNSCHEME table. When the query finds no rows, nothing is
		/// merged or flagged.
		/// </summary>
		private void DeletePrnGrpPrnSchemeTableRecords(int prnSchemeId)
		{
			string whereString = string.Format("{0} = {1} AND {2} = 0", 
				PrnGrpPrnSchemePrnSchemeIdColumnName, prnSchemeId.ToString(), 
				PrnGrpPrnSchemeDelflagColumnName);
			DataTable prnGrpPrnSchemeTable = dbManager.GetDir(
				PrnGrpPrnSchemeTableName, whereString, "", "", false);
			if(prnGrpPrnSchemeTable.Rows.Count != 0)
			{
				mainDataSet.Merge(prnGrpPrnSchemeTable);
				prnGrpPrnSchemeTable = null;
				foreach(MainDataSet.PRNGRPPRNSCHEMERow row in 
					mainDataSet.PRNGRPPRNSCHEME)
				{
					row.DELFLAG = 1;
				}
			}
		}

		/// <summary>
		/// Loads the live area rows that reference the scheme, merges them, and sets the scheme id
		/// to null on each row then in the shared SAREA table.
		/// </summary>
		private void SetSareaRecordToNull(int prnSchemeId)
		{
			string whereString = string.Format("{0} = {1} AND {2} = 0", 
				SareaPrnSchemeIdColumnName, prnSchemeId.ToString(), 
				SareaDelflagColumnName);
			DataTable sareaTable = dbManager.GetDir(
				SareaTableName, whereString, "", "", false);
			if(sareaTable.Rows.Count != 0)
			{
				mainDataSet.Merge(sareaTable);
				sareaTable = null;
				foreach(MainDataSet.SAREARow row in 
					mainDataSet.SAREA)
				{
					row.SetPRNSCHEMEIDNull();
				}
			}
		}

		/// <summary>
		/// Same pattern as SetSareaRecordToNull, for PLACE rows.
		/// </summary>
		private void SetPlaceRecordToNull(int prnSchemeId)
		{
			string whereString = string.Format("{0} = {1} AND {2} = 0", 
				PlacePrnSchemeId, prnSchemeId.ToString(), 
				PlaceDelflagColumnName);
			DataTable placeTable = dbManager.GetDir(
				PlaceTableName, whereString, "", "", false);
			if(placeTable.Rows.Count != 0)
			{
				mainDataSet.Merge(placeTable);
				placeTable = null;
				foreach(MainDataSet.PLACERow row in 
					mainDataSet.PLACE)
				{
					row.SetPRNSCHEMEIDNull();
				}
			}
		}

		/// <summary>
		/// Same pattern as SetSareaRecordToNull, for HALL rows.
		/// </summary>
		private void SetHallRecordToNull(int prnSchemeId)
		{
			string whereString = string.Format("{0} = {1} AND {2} = 0", 
				HallPrnSchemeIdColumnName, prnSchemeId.ToString(), 
				HallDelflagColumnName);
			DataTable hallTable = dbManager.GetDir(
				HallTableName, whereString, "", "", false);
			if(hallTable.Rows.Count != 0)
			{
				mainDataSet.Merge(hallTable);
				hallTable = null;
				foreach(MainDataSet.HALLRow row in 
					mainDataSet.HALL)
				{
					row.SetPRNSCHEMEIDNull();
				}
			}
		}
		#endregion
	}
	#endregion

	#region UpdatePrnSchemeFormParentDomain
	/// <summary>
	/// Groups the three child domains of the print scheme edit window. Each clear request is passed
	/// on to all of them, in the order scheme, group, link.
	/// </summary>
	internal class UpdatePrnSchemeFormParentDomain:ParentBaseDamain, 
		IUpdatePrnSchemeFormDomain
	{
		private UpdatePrnSchemeFormPrnSchemeChildDomain prnSchemeChildDomain;
		private UpdatePrnSchemeFormPrnGrpChildDomain prnGrpChildDomain;
		private UpdatePrnSchemeFormPrnGrpPrnSchemeChildDomain prnGrpPrnSchemeChildDomain;
	
		public UpdatePrnSchemeFormParentDomain(
			UpdatePrnSchemeFormPrnSchemeChildDomain prnSchemeChildDomain,
			UpdatePrnSchemeFormPrnGrpChildDomain prnGrpChildDomain,
			UpdatePrnSchemeFormPrnGrpPrnSchemeChildDomain prnGrpPrnSchemeChildDomain)
		{
			this.prnSchemeChildDomain = prnSchemeChildDomain;
			this.prnGrpChildDomain = prnGrpChildDomain;
			this.prnGrpPrnSchemeChildDomain = prnGrpPrnSchemeChildDomain;
		}

		#region IUpdatePrnSchemeFormDomain interface members
		IUpdatePrnSchemeFormPrnSchemeDomain IUpdatePrnSchemeFormDomain.IPrnSchemeDomain
		{
			get
			{
				return prnSchemeChildDomain;
			}
		}

		IUpdatePrnSchemeFormPrnGrpDomain IUpdatePrnSchemeFormDomain.IPrnGrpDomain
		{
			get
			{
				return prnGrpChildDomain;
			}
		}

		IUpdatePrnSchemeFormPrnGrpPrnSchemeDomain IUpdatePrnSchemeFormDomain.IPrnGrpPrnSchemeDomain
		{
			get
			{
				return prnGrpPrnSchemeChildDomain;
			}
		}
		#endregion

		protected override void ClearDomainSources()
		{
			prnSchemeChildDomain.ClearSource();
			prnGrpChildDomain.ClearSource();
			prnGrpPrnSchemeChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			prnSchemeChildDomain.ClearUsedMainDataSetTables();
			prnGrpChildDomain.ClearUsedMainDataSetTables();
			prnGrpPrnSchemeChildDomain.ClearUsedMainDataSetTables();
		}
	}
	#endregion

	#region UpdatePrnSchemeFormPrnSchemeDomain
	/// <summary>
	/// Holds a single scheme for the edit window. It loads the scheme into MainDataSet and exposes
	/// a PrnSchemeInfo snapshot through Source. It also stages adding, renaming and restoring the
	/// scheme.
	/// </summary>
	internal class UpdatePrnSchemeFormPrnSchemeChildDomain:
		ChildBaseDamain, IUpdatePrnSchemeFormPrnSchemeDomain, 
		IUpdatePrnSchemeFormUpdatePrnSchemeDomain,
		IUpdatePrnSchemeFormShowPrnSchemeDomain
	{
		/// <summary>
		/// Snapshot set by LoadRecordIntoDataSet; null when no record was found or after
		/// ClearSource.
		/// </summary>
		private PrnSchemeInfo prnSchemeInfo;
		private DBManager dbManager;

		public UpdatePrnSchemeFormPrnSchemeChildDomain(
			DBManager dbManager, MainDataSet mainDataSet):
			base(mainDataSet)
		{
			this.dbManager = dbManager;
			prnSchemeInfo = null;
		}

		#region IUpdatePrnSchemeFormPrnSchemeDomain interface members
		/// <summary>
		/// Looks a scheme up by exact name and returns a new PrnSchemeInfo built from the first
		/// matching row, deleted or not. Returns null when nothing matches. The local variable
		/// hides the field, so this lookup never changes Source.
		/// </summary>
		PrnSchemeInfo IUpdatePrnSchemeFormPrnSchemeDomain.GetPrnSchemeInfo(
			string prnSchemeName)
		{
			string methodName = string.Format("GetPrnSchemeInfo({0})", prnSchemeName);
			Log.Write(methodName, Log.MessageType.Medium, this);
			DataTable dataTable = null;
			try
			{
				// Doubles each apostrophe so a name such as O'Neil forms a valid quoted literal,
				// 'O''Neil'.
				prnSchemeName = prnSchemeName.Replace("'", "''");
				string whereString =
					string.Format("{0} = '{1}'", PrnSchemePrnSchemeNameColumnName, prnSchemeName);
				PrnSchemeInfo prnSchemeInfo = null;
				dataTable = dbManager.GetDir(
					PrnSchemeTableName, whereString, "", "", false);
				if(dataTable != null && dataTable.Rows.Count != 0)
				{
					DataRow row = dataTable.Rows[0];
					prnSchemeInfo = new PrnSchemeInfo();
					prnSchemeInfo.PrnSchemeId = (int)row[PrnSchemePrnSchemeIdColumnName];
					prnSchemeInfo.PrnSchemeName = (string)row[PrnSchemePrnSchemeNameColumnName];
					// The casts require the id column to hold Int32, the name column a string and
					// the flag column Int16. Only a flag of exactly 1 counts as deleted.
					prnSchemeInfo.Delflag = (((short)(row[PrnSchemeDelflagColumnName])) == 1);
				}
				return prnSchemeInfo;
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				dataTable = null;
			}
		}

		IUpdatePrnSchemeFormShowPrnSchemeDomain IUpdatePrnSchemeFormPrnSchemeDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		IUpdatePrnSchemeFormUpdatePrnSchemeDomain IUpdatePrnSchemeFormPrnSchemeDomain.IUpdateDomain
		{
			get
			{
				return this;
			}
		}
		#endregion
		
		#region IUpdatePrnSchemeFormUpdatePrnSchemeDomain interface members
		/// <summary>
		/// Returns whatever key GetLatestPrimatyKey reports for the scheme id column. Errors are
		/// logged and rethrown.
		/// </summary>
		int IUpdatePrnSchemeFormUpdatePrnSchemeDomain.GetLatestPrnSchemeId()
		{
			Log.Write("GetLatestPrnSchemeId()", Log.MessageType.Medium, this);
			try
			{
				return dbManager.GetLatestPrimatyKey(PrnSchemeTableName, PrnSchemePrnSchemeIdColumnName);
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		/// <summary>
		/// Appends a new typed row with the caller's id and name and zeros in the two trailing
		/// columns. The id is not checked here, so a duplicate key fails inside the typed table and
		/// is logged and rethrown.
		/// </summary>
		void IUpdatePrnSchemeFormUpdatePrnSchemeDomain.Add(PrnSchemeInfo prnSchemeInfo)
		{
			Log.Write("Add(PrnSchemeInfo)", Log.MessageType.Medium, this);
			try
			{
				SendInfoEventToInterface(
					DomainResourceManager.GetString(12500));
				mainDataSet.PRNSCHEME.AddPRNSCHEMERow(
					prnSchemeInfo.PrnSchemeId, prnSchemeInfo.PrnSchemeName, 0, 0);
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		/// <summary>
		/// Renames the scheme only if its row is already in MainDataSet, normally placed there by
		/// LoadRecordIntoDataSet. Otherwise it does nothing, without an error.
		/// </summary>
		void IUpdatePrnSchemeFormUpdatePrnSchemeDomain.Modify(PrnSchemeInfo prnSchemeInfo)
		{
			Log.Write("Modify(PrnSchemeInfo)", Log.MessageType.Medium, this);
			try
			{
				SendInfoEventToInterface(
					DomainResourceManager.GetString(12502));
				MainDataSet.PRNSCHEMERow row =
					mainDataSet.PRNSCHEME.FindByPRNSCHEMEID(prnSchemeInfo.PrnSchemeId);
				if(row != null)
				{
					row.PRNSCHEMENAME = prnSchemeInfo.PrnSchemeName;
				}
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		/// <summary>
		/// Like Modify, but also sets DELFLAG back to 0. It has no effect unless the row was loaded
		/// into MainDataSet first.
		/// </summary>
		void IUpdatePrnSchemeFormUpdatePrnSchemeDomain.Restore(PrnSchemeInfo prnSchemeInfo)
		{
			Log.Write("Restore(PrnSchemeInfo)", Log.MessageType.Medium, this);
			try
			{
				SendInfoEventToInterface(
					DomainResourceManager.GetString(12501));
				MainDataSet.PRNSCHEMERow row =
					mainDataSet.PRNSCHEME.FindByPRNSCHEMEID(prnSchemeInfo.PrnSchemeId);
				if(row != null)
				{
					row.PRNSCHEMENAME = prnSchemeInfo.PrnSchemeName;
					row.DELFLAG = 0;
				}
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}
		#endregion
		
		#region IUpdatePrnSchemeFormShowPrnSchemeDomain interface members
		/// <summary>
		/// Loads the scheme with this id, deleted or not, merges it into MainDataSet and rebuilds
		/// the snapshot from the merged typed row. When no row comes back, the snapshot becomes
		/// null.
		/// </summary>
		void IUpdatePrnSchemeFormShowPrnSchemeDomain.LoadRecordIntoDataSet(
			int prnSchemeId)
		{
			string methodName = string.Format(
				"LoadRecordIntoDataSet({0})", prnSchemeId.ToString());
			Log.Write(methodName, Log.MessageType.Medium, this);
			DataTable dataTable = null;
			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(
					DomainResourceManager.GetString(12503));
				string whereString =
					string.Format("{0} = {1}", PrnSchemePrnSchemeIdColumnName, prnSchemeId.ToString());
				dataTable = dbManager.GetDir(
					PrnSchemeTableName, whereString, "", "", false);
				if(dataTable != null && dataTable.Rows.Count != 0)
				{
					mainDataSet.Merge(dataTable);
					MainDataSet.PRNSCHEMERow row = 
						mainDataSet.PRNSCHEME.FindByPRNSCHEMEID(prnSchemeId);
					prnSchemeInfo = new PrnSchemeInfo();
					prnSchemeInfo.PrnSchemeId = row.PRNSCHEMEID;
					prnSchemeInfo.PrnSchemeName = row.PRNSCHEMENAME;
					prnSchemeInfo.Delflag = (row.DELFLAG == 1);
				}
				else
				{
					prnSchemeInfo = null;
				}
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
				dataTable = null;
			}

		}

		PrnSchemeInfo IUpdatePrnSchemeFormShowPrnSchemeDomain.Source
		{
			get
			{
				return prnSchemeInfo;
			}
		}
		#endregion


		/// <summary>
		/// Drops the snapshot only; the PRNSCHEME rows stay until ClearUsedMainDataSetTables.
		/// </summary>
		public override void ClearSource()
		{
			prnSchemeInfo = null;
		}

		public override void ClearUsedMainDataSetTables()
		{
			mainDataSet.PRNSCHEME.Clear();
		}
	}
	#endregion

	#region UpdatePrnSchemeFormPrnGrpDomain
	/// <summary>
	/// Supplies the edit window with the list of live print groups, extended with two in-memory
	/// columns that the window can use to mark membership.
	/// </summary>
	internal class UpdatePrnSchemeFormPrnGrpChildDomain:
		ChildBaseDamain, IUpdatePrnSchemeFormPrnGrpDomain, 
		IUpdatePrnSchemeFormShowPrnGrpDomain
	{
		private DBManager dbManager;
		private DataTable prnGrpTable;
		/// <summary>
		/// Name of an added column that exists only in the loaded table and is never sent to the
		/// database. It is fixed in the constructor and exposed so the form can address the column.
		/// </summary>
		private string prnGrpIsInPrnSchemeColumnName;
		private string prnGrpWasInPrnSchemeColumnName;

		public UpdatePrnSchemeFormPrnGrpChildDomain(
			DBManager dbManager, MainDataSet mainDataSet):
			base(mainDataSet)
		{
			this.dbManager = dbManager;
			prnGrpTable = null;
			prnGrpIsInPrnSchemeColumnName = "PrnGrpIsInPrnScheme";
			prnGrpWasInPrnSchemeColumnName = "PrnGrpWasInPrnScheme";
		}

		#region IUpdatePrnSchemeFormPrnGrpDomain interface members
		IUpdatePrnSchemeFormShowPrnGrpDomain IUpdatePrnSchemeFormPrnGrpDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}
		#endregion

		#region IUpdatePrnSchemeFormShowPrnGrpDomain interface members
		/// <summary>
		/// Replaces the group table with the id, name and flag of each live group, then appends the
		/// two membership columns.
		/// </summary>
		void IUpdatePrnSchemeFormShowPrnGrpDomain.LoadNotDeletedRecords()
		{
			Log.Write("LoadNotDeletedRecords()", Log.MessageType.Medium, this);
			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(
					DomainResourceManager.GetString(13000));
				string selectedColumns = string.Format("{0},{1},{2}",
					PrnGrpPrnGrpIdColumnName, PrnGrpPrnGrpNameColumnName, 
					PrnGrpDelflagColumnName);
				string whereString = 
					string.Format("{0} = 0", PrnGrpDelflagColumnName);
				string sqlString = 
					string.Format("SELECT {0} FROM {1} WHERE {2}", 
					selectedColumns, PrnGrpTableName, whereString);
				prnGrpTable = dbManager.GetDir(sqlString);
				prnGrpTable.TableName = PrnGrpTableName;
				// Both added columns are Int32, non-null and default to 0. Adding a column with a
				// default value to a filled DataTable gives every existing row that default, so
				// each group starts with 0 in both columns.
				DataColumn column = new DataColumn();
				column.ReadOnly = false;
				column.ColumnName = prnGrpIsInPrnSchemeColumnName;
				column.DataType = System.Type.GetType("System.Int32");
				column.Unique = false;
				column.AllowDBNull = false;
				column.DefaultValue = 0;
				prnGrpTable.Columns.Add(column);
				column = new DataColumn();
				column.ReadOnly = false;
				column.ColumnName = prnGrpWasInPrnSchemeColumnName;
				column.DataType = System.Type.GetType("System.Int32");
				column.Unique = false;
				column.AllowDBNull = false;
				column.DefaultValue = 0;
				prnGrpTable.Columns.Add(column);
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

		/// <summary>
		/// Null until LoadNotDeletedRecords runs or after ClearSource.
		/// </summary>
		DataTable IUpdatePrnSchemeFormShowPrnGrpDomain.Source
		{
			get
			{
				return prnGrpTable;
			}
		}

		string IUpdatePrnSchemeFormShowPrnGrpDomain.PrnGrpIdColumnName
		{
			get
			{
				return PrnGrpPrnGrpIdColumnName;
			}
		}

		string IUpdatePrnSchemeFormShowPrnGrpDomain.PrnGrpNameColumnName
		{
			get
			{
				return PrnGrpPrnGrpNameColumnName;
			}
		}

		string IUpdatePrnSchemeFormShowPrnGrpDomain.PrnGrpIsInPrnSchemeColumnName
		{
			get
			{
				return prnGrpIsInPrnSchemeColumnName;
			}
		}

		string IUpdatePrnSchemeFormShowPrnGrpDomain.PrnGrpWasInPrnSchemeColumnName
		{
			get
			{
				return prnGrpWasInPrnSchemeColumnName;
			}
		}
		#endregion


		public override void ClearSource()
		{
			prnGrpTable = null;
		}

		public override void ClearUsedMainDataSetTables()
		{
			mainDataSet.PRNGRP.Clear();
		}
	}
	#endregion

	#region UpdatePrnSchemeFormPrnGrpPrnSchemeDomain
	/// <summary>
	/// Loads the links between one scheme and its groups, and stages new link rows in the shared
	/// PRNGRPPRNSCHEME table.
	/// </summary>
	internal class UpdatePrnSchemeFormPrnGrpPrnSchemeChildDomain:
		ChildBaseDamain, IUpdatePrnSchemeFormPrnGrpPrnSchemeDomain, 
		IUpdatePrnSchemeFormUpdatePrnGrpPrnSchemeDomain,
		IUpdatePrnSchemeFormShowPrnGrpPrnSchemeDomain
	{
		private DataTable prnGrpPrnSchemeTable;
		private DBManager dbManager;

		public UpdatePrnSchemeFormPrnGrpPrnSchemeChildDomain(
			DBManager dbManager, MainDataSet mainDataSet):
			base(mainDataSet)
		{
			this.dbManager = dbManager;
			prnGrpPrnSchemeTable = null;
		}

		#region IUpdatePrnSchemeFormPrnGrpPrnSchemeDomain interface members
		IUpdatePrnSchemeFormShowPrnGrpPrnSchemeDomain IUpdatePrnSchemeFormPrnGrpPrnSchemeDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		IUpdatePrnSchemeFormUpdatePrnGrpPrnSchemeDomain IUpdatePrnSchemeFormPrnGrpPrnSchemeDomain.IUpdateDomain
		{
			get
			{
				return this;
			}
		}
		#endregion

		#region IUpdatePrnSchemeFormUpdatePrnGrpPrnSchemeDomain interface members
		/// <summary>
		/// Appends one link row per group id, with 0 and 0 in the trailing columns. An empty array
		/// adds nothing, though the info message is still sent. A null array throws in the loop,
		/// and the exception is logged and rethrown.
		/// </summary>
		void IUpdatePrnSchemeFormUpdatePrnGrpPrnSchemeDomain.Add(int prnSchemeId, int[] prnGrpIds)
		{
			try
			{
				SendInfoEventToInterface(
					DomainResourceManager.GetString(13500));
				foreach(int prnGrpId in prnGrpIds)
				{
					mainDataSet.PRNGRPPRNSCHEME.AddPRNGRPPRNSCHEMERow(prnGrpId, prnSchemeId, 0, 0);
				}
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		/// <summary>
		/// Does not find or remove existing rows. Instead it appends a new row for each group id
		/// with 1 in the third position, where Add passes 0.
		/// </summary>
		void IUpdatePrnSchemeFormUpdatePrnGrpPrnSchemeDomain.Delete(int prnSchemeId, int[] prnGrpIds)
		{
			try
			{
				SendInfoEventToInterface(
					DomainResourceManager.GetString(13501));
				foreach(int prnGrpId in prnGrpIds)
				{
					mainDataSet.PRNGRPPRNSCHEME.AddPRNGRPPRNSCHEMERow(prnGrpId, prnSchemeId, 1, 0);
				}
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}
		#endregion

		#region IUpdatePrnSchemeFormShowPrnGrpPrnSchemeDomain interface members
		/// <summary>
		/// Replaces the link table with this scheme's live link rows. This data is not merged into
		/// MainDataSet.
		/// </summary>
		void IUpdatePrnSchemeFormShowPrnGrpPrnSchemeDomain.LoadNotDeletedRecords(int prnSchemeId)
		{
			string methodName = string.Format(
				"LoadNotDeletedRecords({0})", prnSchemeId.ToString());
			Log.Write(methodName, Log.MessageType.Medium, this);
			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(
					DomainResourceManager.GetString(13502));
				string whereString =
					string.Format("{0} = {1} AND {2} = 0", 
					PrnGrpPrnSchemePrnSchemeIdColumnName, prnSchemeId.ToString(), 
					PrnGrpPrnSchemeDelflagColumnName);
				prnGrpPrnSchemeTable = dbManager.GetDir(
					PrnGrpPrnSchemeTableName, whereString, "", "", false);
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

		DataTable IUpdatePrnSchemeFormShowPrnGrpPrnSchemeDomain.Source
		{
			get
			{
				return prnGrpPrnSchemeTable;
			}
		}

		/// <summary>
		/// Returns the name of the link table's scheme id column, not an id value.
		/// </summary>
		string IUpdatePrnSchemeFormShowPrnGrpPrnSchemeDomain.PrnSchemeId
		{
			get
			{
				return PrnGrpPrnSchemePrnSchemeIdColumnName;
			}
		}

		/// <summary>
		/// Returns the name of the link table's group id column.
		/// </summary>
		string IUpdatePrnSchemeFormShowPrnGrpPrnSchemeDomain.PrnGrpId
		{
			get
			{
				return PrnGrpPrnSchemePrnGrpIdColumnName;
			}
		}
		#endregion

		public override void ClearSource()
		{
			prnGrpPrnSchemeTable = null;
		}

		/// <summary>
		/// Also removes rows staged by Add and Delete that are still in the shared table.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			mainDataSet.PRNGRPPRNSCHEME.Clear();
		}
	}
	#endregion
}
