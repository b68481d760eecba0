/*
 * Serves the unit list form. It loads live or deleted units (id and name only) into a private
 * table, counts pack records tied to a unit, flags a single unit deleted or restored in the shared
 * main data set, and folds pending UNIT changes from the ModificationManager data set into the
 * loaded list. One object implements the show, delete and restore interfaces and returns itself
 * from IShowDomain, IDeleteDomain and IRestoreDoamin. Delete and Restore change only DELFLAG in
 * memory, and each acts only when the unit currently has the opposite flag.
 */
using System;
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UnitFormUnitChildDomain : ChildBaseDamain
							, IUnitFormUnitDomain
							, IUnitFormRestoreUnitDomain
							, IUnitFormDeleteUnitDomain
							, IUnitFormShowUnitDomain
	{
		#region fields
		private DBManager dbManager;
		/// <summary>
		/// The loaded unit list. Each load replaces the field with the table GetDir returns, and
		/// UpdateSource edits it in place.
		/// </summary>
		private DataTable unitTable;
		private string message;
		/// <summary>
		/// Permissions for the unit permission object, exposed through IPermissions.
		/// </summary>
		private Permissions permissions;
		#endregion fields

		#region constructors
		public UnitFormUnitChildDomain(DBManager dbManager, MainDataSet mainDataSet, ICurrentSAUserPermissionsDomain userPermissions):base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.permissions = new Permissions(userPermissions, Globals.UserPermission.PermissionObject.UnitObject);
			this.unitTable = new DataTable(UnitTableName);
		}
		#endregion constructors

		#region IUnitFormUnitDomain methods
		int IUnitFormUnitDomain.GetNumberNotDeletedPackRecords(int unitId)
		{
			this.message = string.Format("GetNumberNotDeletedPackRecords({0})", unitId.ToString());
			QuaneRen.Globals.Log.Write(this.message, QuaneRen.Globals.Log.MessageType.MP2005Logic, this);
			try
			{
				// Example: unitId 3 builds a condition of the unit-id column equal to 3 AND the
				// delflag column equal to 0, run as a COUNT(*) over the pack table.
				string whereClause = string.Format("{0} = {1} AND {2} = 0"
					, this.UnitUnitIdColumnName
					, unitId.ToString()
					, this.UnitDelflagColumnName
					);
				string script = string.Format("SELECT COUNT(*) FROM {0} WHERE {1}"
					, this.PackTableName
					, whereClause
					);
				return Convert.ToInt32(this.dbManager.GetScalar(script));
			}
			catch (Exception exc)
			{
				QuaneRen.Globals.Log.Write(exc, this);
				throw;
			}
		}
		#endregion IUnitFormUnitDomain methods

		#region IUnitFormUnitDomain properties
		IPermissions IUnitFormUnitDomain.IPermissions
		{
			get
			{
				return this.permissions;
			}
		}

		IUnitFormShowUnitDomain IUnitFormUnitDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		IUnitFormDeleteUnitDomain IUnitFormUnitDomain.IDeleteDomain
		{
			get
			{
				return this;
			}
		}

		IUnitFormRestoreUnitDomain IUnitFormUnitDomain.IRestoreDoamin
		{
			get
			{
				return this;
			}
		}
		#endregion IUnitFormUnitDomain properties

		#region IUnitFormShowUnitDomain methods
		/// <summary>
		/// Loads units with DELFLAG 0 and hands quantity to GetDir along with the query.
		/// </summary>
		void IUnitFormShowUnitDomain.LoadNotDeletedData(int quantity)
		{
			this.message = string.Format("LoadNotDeletedData({0})", quantity.ToString());
			QuaneRen.Globals.Log.Write(this.message, QuaneRen.Globals.Log.MessageType.MP2005Logic, this);
			try
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(DomainResourceManager.GetString("domain.loadingUnitForm"));
				string columns = string.Format("{0},{1}"
					, UnitUnitIdColumnName
					, UnitUnitNameColumnName
					);
				string whereClause = string.Format("{0} = 0"
					, UnitDelflagColumnName
					);
				string script = string.Format("SELECT {1} FROM {2} WHERE {3}"
					, quantity.ToString()
					, columns
					, UnitTableName
					, whereClause
					);
				// The old table is not cleared first, so a table obtained earlier from Source
				// keeps its rows after this swap.
				this.unitTable = this.dbManager.GetDir(script, quantity);
				this.unitTable.TableName = UnitTableName;
			}
			catch (Exception exc)
			{
				QuaneRen.Globals.Log.Write(exc, this);
				throw;
			}
			finally
			{
				// Sent in finally, so the finished event follows the started event even on
				// failure.
				this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}

		/// <summary>
		/// Same as LoadNotDeletedData except for the flag value 1, which selects deleted units.
		/// </summary>
		void IUnitFormShowUnitDomain.LoadDeletedData(int quantity)
		{
			this.message = string.Format("LoadDeletedData({0})", quantity.ToString());
			QuaneRen.Globals.Log.Write(this.message, QuaneRen.Globals.Log.MessageType.MP2005Logic, this);
			try
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(DomainResourceManager.GetString("domain.loadingUnitForm"));
				string columns = string.Format("{0},{1}"
					, UnitUnitIdColumnName
					, UnitUnitNameColumnName
					);
				string whereClause = string.Format("{0} = 1"
					, UnitDelflagColumnName
					);
				string script = string.Format("SELECT {1} FROM {2} WHERE {3}"
					, quantity
					, columns
					, UnitTableName
					, whereClause
					);
				this.unitTable = this.dbManager.GetDir(script, quantity);
				this.unitTable.TableName = UnitTableName;
			}
			catch (Exception exc)
			{
				QuaneRen.Globals.Log.Write(exc, this);
				throw;
			}
			finally
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}

		/// <summary>
		/// Returns false when UNIT has no pending changes. Otherwise it appends added units, copies
		/// names on edits that keep DELFLAG 0, and removes the list row for any other flag pair;
		/// rows in the Deleted state are ignored.
		/// </summary>
		bool IUnitFormShowUnitDomain.UpdateSource()
		{
			QuaneRen.Globals.Log.Write("UpdateSource()", QuaneRen.Globals.Log.MessageType.MP2005Logic, this);
			try
			{
				bool someRecordsUpdated = false;
				MainDataSet.UNITDataTable changesDataTable =
					(MainDataSet.UNITDataTable)ModificationManager.
					GetInstance().DataSet.UNIT.GetChanges();
				if ( changesDataTable == null || changesDataTable.Rows.Count == 0)
				{
					return someRecordsUpdated;
				}
				foreach (MainDataSet.UNITRow modifiedRow in changesDataTable.Rows)
				{
					DataRowState rowState = modifiedRow.RowState;
					switch (rowState)
					{
						case DataRowState.Added:
							DataRow newRow = this.unitTable.NewRow();
							newRow[UnitUnitIdColumnName] = modifiedRow.UNITID;
							newRow[UnitUnitNameColumnName] = modifiedRow.UNITNAME;
							this.unitTable.Rows.Add(newRow);
							someRecordsUpdated = true;
							break;
						case DataRowState.Modified:
							// The Original version gives the flag before the edit. For example,
							// Original 0 with current 1 means the unit was just deleted, so it is
							// removed from the list.
							short oldDelflag = (short)modifiedRow[UnitDelflagColumnName, DataRowVersion.Original];
							short newDelflag = modifiedRow.DELFLAG;
							// Find needs a primary key on the loaded table. A unit missing from
							// the list gives null and causes no change.
							DataRow oldRow = this.unitTable.Rows.Find(modifiedRow.UNITID);
							if (oldDelflag == 0 && newDelflag == 0)
							{
								if (oldRow != null)
								{
									oldRow[UnitUnitIdColumnName] = modifiedRow.UNITID;
									oldRow[UnitUnitNameColumnName] = modifiedRow.UNITNAME;
									someRecordsUpdated = true;
								}
							}
							else
							{
								if (oldRow != null)
								{
									oldRow.Delete();
									someRecordsUpdated = true;
								}
							}
							break;
					}
				}
				if (someRecordsUpdated)
				{
					// Committed only when something changed; after that, deleted rows are gone
					// from Rows.
					this.unitTable.AcceptChanges();
				}
				return someRecordsUpdated;
			}
			catch (Exception exc)
			{
				QuaneRen.Globals.Log.Write(exc, this);
				throw;
			}
		}

		DataTable IUnitFormShowUnitDomain.Source
		{
			get
			{
				return this.unitTable;
			}
		}

		string IUnitFormShowUnitDomain.UnitIdColumnName
		{
			get
			{
				return UnitUnitIdColumnName;
			}
		}

		string IUnitFormShowUnitDomain.UnitNameColumnName
		{
			get
			{
				return UnitUnitNameColumnName;
			}
		}
		#endregion IUnitFormShowUnitDomain methods

		#region IUnitFormDeleteUnitDomain members
		/// <summary>
		/// The condition requires DELFLAG 0, so deleting a missing or already deleted unit returns
		/// early without merging or flagging anything.
		/// </summary>
		void IUnitFormDeleteUnitDomain.Delete(int unitId)
		{
			this.message = string.Format("Delete({0})", unitId.ToString());
			QuaneRen.Globals.Log.Write(this.message, QuaneRen.Globals.Log.MessageType.MP2005Logic, this);
			// This local table hides the list field. Only the local one is cleared in finally, so
			// the loaded list is untouched.
			DataTable unitTable = null;
			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString("domain.deletingUnitRecord"));
				string whereClause = string.Format("{0} = {1} AND {2} = 0"
					, UnitUnitIdColumnName
					, unitId.ToString()
					, UnitDelflagColumnName
					);
				unitTable = dbManager.GetDir(UnitTableName, whereClause, "", "", false);
				if (unitTable.Rows.Count == 0)
				{
					return;
				}
				// Merging puts the fetched row into the main data set, so FindByUNITID can return
				// it and the flag change happens on the shared UNIT table.
				this.mainDataSet.Merge(unitTable);
				unitTable.Clear();
				this.SendInfoEventToInterface(DomainResourceManager.GetString("domain.deletedUnitRecord"));
				MainDataSet.UNITRow unitRow = this.mainDataSet.UNIT.FindByUNITID(unitId);
				if (unitRow != null)
				{
					// Only the UNIT row is flagged; no related rows are touched here.
					unitRow.DELFLAG = 1;
				}
			}
			catch (Exception exc)
			{
				QuaneRen.Globals.Log.Write(exc, this);
				throw;
			}
			finally
			{
				if (unitTable != null)
				{
					unitTable.Clear();
				}
			}
		}
		#endregion IUnitFormDeleteUnitDomain members

		#region IUnitFormRestoreUnitDomain members
		void IUnitFormRestoreUnitDomain.Restore(int unitId)
		{
			this.message = string.Format("Restore({0})", unitId.ToString());
			QuaneRen.Globals.Log.Write(this.message, QuaneRen.Globals.Log.MessageType.MP2005Logic, this);
			DataTable unitTable = null;
			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString("domain.deletingUnitRecord"));
				// Matches only units whose DELFLAG is 1, so restoring a live or missing unit
				// returns without changes.
				string whereClause = string.Format("{0} = {1} AND {2} = 1"
					, UnitUnitIdColumnName
					, unitId.ToString()
					, UnitDelflagColumnName
					);
				unitTable = dbManager.GetDir(UnitTableName, whereClause, "", "", false);
				if (unitTable.Rows.Count == 0)
				{
					return;
				}
				this.mainDataSet.Merge(unitTable);
				unitTable.Clear();
				this.SendInfoEventToInterface(DomainResourceManager.GetString("domain.restoredUnitRecord"));
				MainDataSet.UNITRow unitRow = this.mainDataSet.UNIT.FindByUNITID(unitId);
				if (unitRow != null)
				{
					unitRow.DELFLAG = 0;
				}
			}
			catch (Exception exc)
			{
				QuaneRen.Globals.Log.Write(exc, this);
				throw;
			}
			finally
			{
				if (unitTable != null)
				{
					unitTable.Clear();
				}
			}
		}
		#endregion IUnitFormRestoreUnitDomain members

		#region override methods
		/// <summary>
		/// Empties the list in place, keeping the same table object.
		/// </summary>
		public override void ClearSource()
		{
			this.unitTable.Clear();
		}

		/// <summary>
		/// Drops the UNIT rows merged by Delete and Restore, together with any unsaved flag
		/// changes.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.UNIT.Clear();
		}
		#endregion override methods

	} //QuaneRen.MP2003.SAManager.Domain.UnitFormUnitChildDomain
} //end of namespace QuaneRen.MP2003.SAManager.Domain
