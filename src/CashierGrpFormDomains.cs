/*
 * Backs a cashier-group list form and its edit form with data access over the group table
 * CASHIERGRP and the group privilege table CASHIERPVG. Each parent domain exposes its child
 * domains through interface properties and forwards the base clearing hooks to them. The list
 * child loads rows into its own display table and marks group rows and their privilege rows as
 * deleted or restored in the shared mainDataSet. It later folds the pending group changes held by
 * ModificationManager back into that display table. The edit children merge one group and its
 * privilege rows into mainDataSet and add or change rows there, where the edits stay pending.
 */
using System;
using System.Text;
using System.Data;

using Log = QuaneRen.Globals.Log;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Globals.UserPermission;
using ModificationManager = QuaneRen.MP2003.SAManager.Domain.ModificationManager;

namespace QuaneRen.MP2003.SAManager.Domain {
	/// <summary>
	/// Exposes the list child and the edit-form parent domain to the form. The clearing overrides
	/// reach the list child only, so the edit domain is not cleared through this object.
	/// </summary>
	class CashierGrpFormParentDomain: ParentBaseDamain, ICashierGrpFormDomain {
		private CashierGrpFormCashierGrpChildDomain cashierGrpChildDomain;
		private UpdateCashierGrpFormParentDomain updateCashierGrpFormParentDomain;

		public CashierGrpFormParentDomain(
			CashierGrpFormCashierGrpChildDomain cashierGrpChildDomain,
			UpdateCashierGrpFormParentDomain updateCashierGrpFormParentDomain
		) {
			this.cashierGrpChildDomain = cashierGrpChildDomain;
			this.updateCashierGrpFormParentDomain = updateCashierGrpFormParentDomain;
		}

		#region ICashierGrpFormDomain Members

		ICashierGrpFormCashierGrpDomain ICashierGrpFormDomain.ICashierGrpDomain {
			get { return cashierGrpChildDomain; }
		}

		IUpdateCashierGrpFormDomain ICashierGrpFormDomain.IUpdateCashierGrpFormDomain {
			get { return updateCashierGrpFormParentDomain; }
		}

		#endregion

		protected override void ClearDomainSources() {
			cashierGrpChildDomain.ClearSource();
		} // ClearDomainSource

		protected override void ClearDomainsUsedMainDataSetTables() {
			cashierGrpChildDomain.ClearUsedMainDataSetTables();
		} // ClearDomainUsedMainDataSetTable

	} // CashierGrpFormParentDomain

	/// <summary>
	/// Serves the group list. cashierGrpTable holds what the form shows and is replaced on each
	/// load, while Delete and Restore edit rows in mainDataSet. The Show, Delete and Restore
	/// properties all return this same object.
	/// </summary>
	class CashierGrpFormCashierGrpChildDomain: ChildBaseDamain, ICashierGrpFormRestoreCashierGrpDomain,
		ICashierGrpFormDeleteCashierGrpDomain, ICashierGrpFormShowCashierGrpDomain, ICashierGrpFormCashierGrpDomain {
		private DBManager dbManager;
		private DataTable cashierGrpTable;
		private string message;

		private Permissions permissions;

		public CashierGrpFormCashierGrpChildDomain(
			DBManager dbManager,
			MainDataSet mainDataSet,
			ICurrentSAUserPermissionsDomain userPermissions
		): base(mainDataSet) {
			this.dbManager = dbManager;
      // Built once from the current user's permissions for the CheckComponent object and handed
      // out unchanged through IPermissions.
      permissions = new Permissions(userPermissions, PermissionObject.CheckComponent);
			// Starts as an empty table with the group table's name, so Source and ClearSource work
			// before any load.
			cashierGrpTable = new DataTable(CashierGrpTableName);
		} // CashierGrpFormCashierGrpChildDomain

		#region ICashierGrpFormCashierGrpDomain Members

    /// <summary>
    /// Counts the cashiers in the group whose DELFLAG is 0. For id 7 the query is SELECT COUNT(*)
    /// FROM &lt;cashier table&gt; WHERE &lt;group id column&gt; = 7 AND &lt;delflag column&gt; = 0.
    /// The scalar is converted with Convert.ToInt32, and any failure is logged and rethrown.
    /// </summary>
    int ICashierGrpFormCashierGrpDomain.GetNumberNotDeletedCashierRecords(int сashierGrpId) {
			message = string.Format("GetNumberNotDeletedCashierRecords({0})", сashierGrpId.ToString());
			Log.Write(message, Log.MessageType.Information, this);
			try {
				string strWhere = string.Format("{0} = {1} AND {2} = 0",
					CashierCashierGrpIdColumnName, сashierGrpId.ToString(), CashierDelflagColumnName);
				string query = string.Format("SELECT COUNT(*) FROM {0} WHERE {1}", CashierTableName, strWhere);
				return Convert.ToInt32(dbManager.GetScalar(query));
			}
			catch (Exception e) {
				Log.Write(e, this);
				throw;
			}
		} // GetNumberNotDeletedCashierRecords

		IPermissions ICashierGrpFormCashierGrpDomain.IPermissions {
			get { return permissions; }
		}

		ICashierGrpFormShowCashierGrpDomain ICashierGrpFormCashierGrpDomain.IShowDomain {
			get { return this; }
		}

		ICashierGrpFormDeleteCashierGrpDomain ICashierGrpFormCashierGrpDomain.IDeleteDomain {
			get { return this; }
		}

		ICashierGrpFormRestoreCashierGrpDomain ICashierGrpFormCashierGrpDomain.IRestoreDomain {
			get { return this; }
		}

		#endregion

		#region ICashierGrpFormShowCashierGrpDomain Members

		/// <summary>
		/// Replaces cashierGrpTable with the id, name and disabled columns of groups whose DELFLAG
		/// is 0. The finally block sends UpdatingWasFinished even when the query fails, so the
		/// interface is not left in the started state.
		/// </summary>
		void ICashierGrpFormShowCashierGrpDomain.LoadNotDeletedData() {
			Log.Write("LoadNotDeletedData()", Log.MessageType.Information, this);
			try {
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(DomainResourceKeys.CashierGrpDirectoryLoading));
				string items = string.Format("{0},{1},{2}",
					CashierGrpCashierGrpIdColumnName, CashierGrpCashierGrpNameColumnName,
					CashierGrpCashierGrpDisabledColumnName);
				string strWhere = string.Format("{0} = 0", CashierGrpDelflagColumnName);
				string query = string.Format("SELECT {0} FROM {1} WHERE {2}", items, CashierGrpTableName, strWhere);
				cashierGrpTable = dbManager.GetDir(query);
				// The name is set again so the replaced table carries the same name the
				// constructor gave the empty one.
				cashierGrpTable.TableName = CashierGrpTableName;
				return;
			}
			catch (Exception e) {
				Log.Write(e, this);
				throw;
			}
			finally {
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		} // LoadNotDeletedData

		/// <summary>
		/// Same steps as LoadNotDeletedData, but selects groups whose DELFLAG is 1.
		/// </summary>
		void ICashierGrpFormShowCashierGrpDomain.LoadDeletedData() {
			Log.Write("LoadDeletedData()", Log.MessageType.Information, this);
			try {
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(DomainResourceKeys.CashierGrpDirectoryLoading));
				string items = string.Format("{0},{1},{2}",
					CashierGrpCashierGrpIdColumnName, CashierGrpCashierGrpNameColumnName,
					CashierGrpCashierGrpDisabledColumnName);
				string strWhere = string.Format("{0} = 1", CashierGrpDelflagColumnName);
				string query = string.Format("SELECT {0} FROM {1} WHERE {2}", items, CashierGrpTableName, strWhere);
				cashierGrpTable = dbManager.GetDir(query);
				cashierGrpTable.TableName = CashierGrpTableName;
				return;
			}
			catch (Exception e) {
				Log.Write(e, this);
				throw;
			}
			finally {
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		} // LoadDeletedData

		/// <summary>
		/// Folds the pending CASHIERGRP changes of the ModificationManager singleton's data set
		/// into cashierGrpTable without querying the database. It returns true only if
		/// cashierGrpTable was changed. Only Added and Modified rows are handled; rows in any other
		/// state are skipped.
		/// </summary>
		bool ICashierGrpFormShowCashierGrpDomain.UpdateSource() {
			Log.Write("UpdateSource()", Log.MessageType.Information, this);
			try {
				bool dataWasUpdated = false;

				MainDataSet.CASHIERGRPDataTable changesDataTable = 
					(MainDataSet.CASHIERGRPDataTable)ModificationManager.GetInstance().DataSet.CASHIERGRP.GetChanges();
				// GetChanges returns null when nothing is pending, so both null and an empty table
				// mean there is nothing to apply.
				if (changesDataTable == null || changesDataTable.Rows.Count == 0) {
					return dataWasUpdated;
				}

				foreach (MainDataSet.CASHIERGRPRow row in changesDataTable.Rows) {
					DataRowState rowState = row.RowState;
					switch (rowState) {
						// The added row's DELFLAG is not checked, so new groups are appended
						// whatever filter the last load used.
						case DataRowState.Added: {
							DataRow cashierGrpRow = cashierGrpTable.NewRow();
							cashierGrpRow[CashierGrpCashierGrpIdColumnName] = row.CASHIERGRPID;
							cashierGrpRow[CashierGrpCashierGrpNameColumnName] = row.CASHIERGRPNAME;
							cashierGrpRow[CashierGrpCashierGrpDisabledColumnName] = row.CASHIERGRPDISABLED;
							cashierGrpTable.Rows.Add(cashierGrpRow);
							dataWasUpdated = true;
							break;
						} // case DataRowState.Added
						case DataRowState.Modified: {
							// DELFLAG is compared between the original and current row versions to
							// tell an ordinary edit from a delete or restore.
							short delflagInOriginalVersion = (short)row[CashierGrpDelflagColumnName,
								DataRowVersion.Original];
							short delflagInCurrentVersion = row.DELFLAG;
							// Rows.Find searches by cashierGrpTable's primary key, so the loaded
							// table needs one on the group id. A group not in the current list
							// gives null and is left alone.
							DataRow cashierGrpRow = cashierGrpTable.Rows.Find(row.CASHIERGRPID);
							
							// значение DELFLAG не изменилось
							if (delflagInOriginalVersion == 0 && delflagInCurrentVersion == 0) {
								if (cashierGrpRow != null) {
									cashierGrpRow[CashierGrpCashierGrpNameColumnName] = row.CASHIERGRPNAME;
									cashierGrpRow[CashierGrpCashierGrpDisabledColumnName] = row.CASHIERGRPDISABLED;
									dataWasUpdated = true;
								}
							}
							// удаление или восстановление записи
							else {
								// Any change where either version has DELFLAG other than 0 removes
								// the row from the shown list. For example, 0 to 1 takes a
								// just-deleted group out of the not-deleted list, and 1 to 0 takes
								// a restored group out of the deleted list.
								if (cashierGrpRow != null) {
									cashierGrpRow.Delete();
									dataWasUpdated = true;
								}
							}

							break;
						} // case DataRowState.Modified
					} // switch (rowState)
				} // foreach (MainDataSet.CASHIERGRPRow row in changesDataTable.Rows)

				if (dataWasUpdated) {
					// AcceptChanges turns the Delete marks into real removals and the added and
					// edited rows into Unchanged, so the next pass starts from a settled display
					// table.
					cashierGrpTable.AcceptChanges();
				}

				return dataWasUpdated;
			} // try
			catch (Exception e) {
				Log.Write(e, this);
				throw;
			}
		} // UpdateSource

		/// <summary>
		/// Each load replaces this reference with the table GetDir returned, so the value depends
		/// on when it is read.
		/// </summary>
		DataTable ICashierGrpFormShowCashierGrpDomain.Source {
			get { return cashierGrpTable; }
		}

		string ICashierGrpFormShowCashierGrpDomain.CashierGrpIdColumnName {
			get { return CashierGrpCashierGrpIdColumnName; }
		}

		string ICashierGrpFormShowCashierGrpDomain.CashierGrpNameColumnName {
			get { return CashierGrpCashierGrpNameColumnName; }
		}

		string ICashierGrpFormShowCashierGrpDomain.CashierGrpDisabledColumnName {
			get { return CashierGrpCashierGrpDisabledColumnName; }
		}

		#endregion

		#region ICashierGrpFormDeleteCashierGrpDomain Members

		/// <summary>
		/// Marks a not-deleted group and every privilege row of it with DELFLAG 1 in mainDataSet,
		/// where the changes stay pending. If no group with that id has DELFLAG 0, nothing changes
		/// and the privilege rows are not loaded.
		/// </summary>
		void ICashierGrpFormDeleteCashierGrpDomain.Delete(int cashierGrpId) {
			message = string.Format("Delete({0})", cashierGrpId.ToString());
			Log.Write(message, Log.MessageType.Information, this);
			DataTable tableBuffer = null;
			try {
				SendInfoEventToInterface(DomainResourceManager.GetString(DomainResourceKeys.CashierGrpDelete));

				// загружаем записи таблицы CASHIERGRP, которые надо пометить DELFLAG == 1
				string strWhere = string.Format("{0} = {1} AND {2} = 0",
					CashierGrpCashierGrpIdColumnName, cashierGrpId.ToString(), CashierGrpDelflagColumnName);
				tableBuffer = dbManager.GetDir(CashierGrpTableName, strWhere, "", "", false);

				if (tableBuffer.Rows.Count != 0) {
					// Merging brings the loaded group row into mainDataSet, so the DELFLAG edit
					// below is made on a row of the shared data set. The buffer is emptied before
					// it is reused for the privilege query.
					mainDataSet.Merge(tableBuffer);
					tableBuffer.Clear();

					// загружаем записи таблицы CASHIERPVG, которые надо пометить DELFLAG == 1
					SendInfoEventToInterface(DomainResourceManager.GetString(
						DomainResourceKeys.CashierPvgDirectoryLoading));
					// Privilege rows are loaded for the group with no DELFLAG filter, so each of
					// them ends with DELFLAG 1.
					strWhere = string.Format("{0} = {1}", CashierPvgCashierGrpIdColumnName, cashierGrpId.ToString());
					tableBuffer = dbManager.GetDir(CashierPvgTableName, strWhere, "", "", false);
					mainDataSet.Merge(tableBuffer);
					tableBuffer.Clear();

					SendInfoEventToInterface(DomainResourceManager.GetString(DomainResourceKeys.CashierGrpPvgDelete));
					// помечаем записи на удаление
					MainDataSet.CASHIERGRPRow cashierGrpRow = mainDataSet.CASHIERGRP.FindByCASHIERGRPID(cashierGrpId);
					if (cashierGrpRow != null) {
						cashierGrpRow.DELFLAG = 1;
					}
					// mainDataSet.CASHIERPVG may also hold rows of other groups merged earlier,
					// hence the group id check on each row.
					foreach (MainDataSet.CASHIERPVGRow cashierPvgRow in mainDataSet.CASHIERPVG) {
						if (cashierPvgRow.CASHIERGRPID != cashierGrpId) continue;
						cashierPvgRow.DELFLAG = 1;
					}
				}
				return;
			}
			catch (Exception e) {
				Log.Write(e, this);
				throw;
			}
			finally {
				// The buffer is emptied on every exit path, including a failed query after it was
				// assigned.
				if (tableBuffer != null) {
					tableBuffer.Clear();
				}
			}
		} // ICashierGrpFormDeleteCashierGrpDomain.Delete

		/// <summary>
		/// Mirrors Delete. It loads the group only if its DELFLAG is 1, merges it and all its
		/// privilege rows into mainDataSet, and sets DELFLAG to 0 on each. A group that is not
		/// deleted leaves everything unchanged.
		/// </summary>
		void ICashierGrpFormRestoreCashierGrpDomain.Restore(int cashierGrpId) {
			message = string.Format("Restore({0})", cashierGrpId.ToString());
			Log.Write(message, Log.MessageType.Information, this);
			DataTable tableBuffer = null;
			try {
				SendInfoEventToInterface(DomainResourceManager.GetString(DomainResourceKeys.CashierGrpDelete));

				// загружаем записи таблицы CASHIERGRP, у которых надо сбросить DELFLAG
				string strWhere = string.Format("{0} = {1} AND {2} = 1",
					CashierGrpCashierGrpIdColumnName, cashierGrpId.ToString(), CashierGrpDelflagColumnName);
				tableBuffer = dbManager.GetDir(CashierGrpTableName, strWhere, "", "", false);

				if (tableBuffer.Rows.Count != 0) {
					mainDataSet.Merge(tableBuffer);
					tableBuffer.Clear();

					// загружаем записи таблицы CASHIERPVG, у которых надо сбросить DELFLAG
					SendInfoEventToInterface(DomainResourceManager.GetString(
						DomainResourceKeys.CashierPvgDirectoryLoading));
					strWhere = string.Format("{0} = {1}", CashierPvgCashierGrpIdColumnName, cashierGrpId.ToString());
					tableBuffer = dbManager.GetDir(CashierPvgTableName, strWhere, "", "", false);
					mainDataSet.Merge(tableBuffer);
					tableBuffer.Clear();

					SendInfoEventToInterface(DomainResourceManager.GetString(
						DomainResourceKeys.CashierGrpPvgRestore));
					// восстанавливаем записи
					MainDataSet.CASHIERGRPRow cashierGrpRow = mainDataSet.CASHIERGRP.FindByCASHIERGRPID(cashierGrpId);
					if (cashierGrpRow != null) {
						cashierGrpRow.DELFLAG = 0;
					}
					foreach (MainDataSet.CASHIERPVGRow cashierPvgRow in mainDataSet.CASHIERPVG) {
						if (cashierPvgRow.CASHIERGRPID != cashierGrpId) continue;
						cashierPvgRow.DELFLAG = 0;
					}
				}
				return;
			}
			catch (Exception e) {
				Log.Write(e, this);
				throw;
			}
			finally {
				if (tableBuffer != null) {
					tableBuffer.Clear();
				}
			}
		} // ICashierGrpFormRestoreCashierGrpDomain.Restore

		#endregion

		/// <summary>
		/// Empties only the display table; mainDataSet is cleared separately through
		/// ClearUsedMainDataSetTables.
		/// </summary>
		public override void ClearSource() {
			cashierGrpTable.Clear();
		}

		/// <summary>
		/// Removes every row of mainDataSet.CASHIERGRP, pending group changes included.
		/// </summary>
		public override void ClearUsedMainDataSetTables() {
			mainDataSet.CASHIERGRP.Clear();
		}

	} // CashierGrpFormCashierGrpChildDomain

	/// <summary>
	/// Edit-form parent that exposes the group child and the privilege child. When the base class
	/// asks, it clears both, group child first.
	/// </summary>
	class UpdateCashierGrpFormParentDomain: ParentBaseDamain, IUpdateCashierGrpFormDomain {
		private UpdateCashierGrpFormCashierGrpChildDomain cashierGrpChildDomain;
		private UpdateCashierGrpFormCashierPvgChildDomain cashierPvgChildDomain;

		public UpdateCashierGrpFormParentDomain(
			UpdateCashierGrpFormCashierGrpChildDomain cashierGrpChildDomain,
			UpdateCashierGrpFormCashierPvgChildDomain cashierPvgChildDomain
		) {
			this.cashierGrpChildDomain = cashierGrpChildDomain;
			this.cashierPvgChildDomain = cashierPvgChildDomain;
		}

		#region IUpdateCashierGrpFormDomain Members

		IUpdateCashierGrpFormCashierGrpDomain IUpdateCashierGrpFormDomain.ICashierGrpDomain {
			get { return cashierGrpChildDomain; }
		}

		IUpdateCashierGrpFormCashierPvgDomain IUpdateCashierGrpFormDomain.ICashierPvgDomain {
			get { return cashierPvgChildDomain; }
		}
		#endregion

		protected override void ClearDomainSources() {
			cashierGrpChildDomain.ClearSource();
			cashierPvgChildDomain.ClearSource();
		} // ClearDomainSource

		protected override void ClearDomainsUsedMainDataSetTables() {
			cashierGrpChildDomain.ClearUsedMainDataSetTables();
			cashierPvgChildDomain.ClearUsedMainDataSetTables();
		} // ClearDomainUsedMainDataSetTable

	} // UpdateCashierGrpFormParentDomain

	/// <summary>
	/// Edits one group. LoadRecordIntoDataSet fills cashierGrpInfo and merges the row into
	/// mainDataSet, Add and Modify change CASHIERGRP rows there, and GetCashierGrpInfo looks a
	/// group up by name without touching either.
	/// </summary>
	class UpdateCashierGrpFormCashierGrpChildDomain: ChildBaseDamain, IUpdateCashierGrpFormModifyCashierGrpDomain,
		IUpdateCashierGrpFormAddCashierGrpDomain, IUpdateCashierGrpFormShowCashierGrpDomain,
		IUpdateCashierGrpFormCashierGrpDomain {
		private DBManager dbManager;
		private CashierGrpInfo cashierGrpInfo;
		private string message;

		public UpdateCashierGrpFormCashierGrpChildDomain(
			DBManager dbManager,
			MainDataSet mainDataSet
		): base(mainDataSet) {
			this.dbManager = dbManager;
			cashierGrpInfo = new CashierGrpInfo();
			// RecordWasFound starts false, so Source reports no record until a load finds one.
			cashierGrpInfo.RecordWasFound = false;
		} // UpdateCashierGrpFormCashierGrpChildDomain

		#region IUpdateCashierGrpFormCashierGrpDomain Members

    /// <summary>
    /// Returns a new CashierGrpInfo built from the first row whose name matches, deleted or not;
    /// cashierGrpInfo and mainDataSet are not changed. A null name throws from Replace before the
    /// try, so that failure is not logged here.
    /// </summary>
    CashierGrpInfo IUpdateCashierGrpFormCashierGrpDomain.GetCashierGrpInfo(string cashierGrpName) {
      message = string.Format("GetCashierGrpInfo({0})", cashierGrpName);
      Log.Write(message, Log.MessageType.Information, this);

      DataTable tableBuffer = null;											
			// Single quotes are doubled so the name stays one SQL string literal; for example, a'b
			// is sent as 'a''b'.
			cashierGrpName = cashierGrpName.Replace("'", "''");

			try {
				string strWhere = string.Format("{0} = '{1}'",
					CashierGrpCashierGrpNameColumnName, cashierGrpName);
				tableBuffer = dbManager.GetDir(CashierGrpTableName, strWhere, "", "", false);
				CashierGrpInfo resultCashierGrpInfo = new CashierGrpInfo();

				if (tableBuffer != null && tableBuffer.Rows.Count != 0) {
					DataRow row = tableBuffer.Rows[0];
					resultCashierGrpInfo.RecordWasFound = true;
					// The casts expect the id column as int and the disabled and delflag columns
					// as short. A value of 1 maps to true and any other value to false.
					resultCashierGrpInfo.CashierGrpId = (int)row[CashierGrpCashierGrpIdColumnName];
					resultCashierGrpInfo.CashierGrpName = (string)row[CashierGrpCashierGrpNameColumnName];
					resultCashierGrpInfo.CashierGrpDisabled = ((short)row[CashierGrpCashierGrpDisabledColumnName] == 1);
					resultCashierGrpInfo.Delflag = ((short)row[CashierGrpDelflagColumnName] == 1);
				}
				else {
					resultCashierGrpInfo.RecordWasFound = false;
				}
				return resultCashierGrpInfo;
			} // try
			catch (Exception e) {
				Log.Write(e, this);
				throw;
			}
			finally {
				if (tableBuffer != null) {
					tableBuffer.Clear();
				}
			}
		} // GetCashierGrpInfo

		IUpdateCashierGrpFormShowCashierGrpDomain IUpdateCashierGrpFormCashierGrpDomain.IShowDomain {
			get { return this; }
		}

		IUpdateCashierGrpFormAddCashierGrpDomain IUpdateCashierGrpFormCashierGrpDomain.IAddDomain {
			get { return this; }
		}

		IUpdateCashierGrpFormModifyCashierGrpDomain IUpdateCashierGrpFormCashierGrpDomain.IModifyDomain {
			get { return this; }
		}

		#endregion

		#region IUpdateCashierGrpFormShowCashierGrpDomain Members

		/// <summary>
		/// Reads the group by id into mainDataSet, then copies the values from mainDataSet's row
		/// into cashierGrpInfo. When no row is found, cashierGrpInfo is left as it was, so a
		/// previous result stays in Source unless ClearSource reset it.
		/// </summary>
		void IUpdateCashierGrpFormShowCashierGrpDomain.LoadRecordIntoDataSet(int cashierGrpId) {
			message = string.Format("LoadRecordIntoDataSet({0})", cashierGrpId.ToString());
			Log.Write(message, Log.MessageType.Information, this);
			DataTable tableBuffer = null;
			try {
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(1902));

				string strWhere = string.Format("{0} = {1}", CashierGrpCashierGrpIdColumnName, cashierGrpId.ToString());
				tableBuffer = dbManager.GetDir(CashierGrpTableName, strWhere, "", "", false);
				if (tableBuffer != null && tableBuffer.Rows.Count != 0) {
					mainDataSet.Merge(tableBuffer);
					// The row merged just above is looked up again by its id in mainDataSet.
					MainDataSet.CASHIERGRPRow cashierGrpRow = mainDataSet.CASHIERGRP.FindByCASHIERGRPID(cashierGrpId);
					cashierGrpInfo.RecordWasFound = true;
					cashierGrpInfo.CashierGrpId = cashierGrpRow.CASHIERGRPID;
					cashierGrpInfo.CashierGrpName = cashierGrpRow.CASHIERGRPNAME;
					cashierGrpInfo.CashierGrpDisabled = (cashierGrpRow.CASHIERGRPDISABLED == 1);
					cashierGrpInfo.Delflag = (cashierGrpRow.DELFLAG == 1);
				}
				return;
			} // try
			catch (Exception e) {
				Log.Write(e, this);
				throw;
			}
			finally {
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
				if (tableBuffer != null) {
					tableBuffer.Clear();
				}
			}
		} // LoadRecordIntoDataSet

		CashierGrpInfo IUpdateCashierGrpFormShowCashierGrpDomain.Source {
			get { return cashierGrpInfo; }
		} // Source

		#endregion

		#region IUpdateCashierGrpFormAddCashierGrpDomain Members

		/// <summary>
		/// Adds a group row to mainDataSet with DELFLAG 0 and UPDATENUM 0, storing disabled as 1 or
		/// 0. The id is used as given, so an id already in mainDataSet.CASHIERGRP fails on the
		/// table's key when the row is added.
		/// </summary>
		void IUpdateCashierGrpFormAddCashierGrpDomain.Add(int cashierGrpId, string cashierGrpName,
			bool cashierGrpDisabled) 
		{
			message = string.Format("Add({0},{1},{2})", cashierGrpId.ToString(),
				cashierGrpName, cashierGrpDisabled.ToString());
			Log.Write(message, Log.MessageType.Information, this);
			try {
				SendInfoEventToInterface(DomainResourceManager.GetString(1901));
				MainDataSet.CASHIERGRPRow cashierGrpRow = mainDataSet.CASHIERGRP.NewCASHIERGRPRow();
				cashierGrpRow.CASHIERGRPID = cashierGrpId;
				cashierGrpRow.CASHIERGRPNAME = cashierGrpName;
				cashierGrpRow.CASHIERGRPDISABLED = (short)(cashierGrpDisabled? 1: 0);
				cashierGrpRow.DELFLAG = 0;
				cashierGrpRow.UPDATENUM = 0;
				mainDataSet.CASHIERGRP.AddCASHIERGRPRow(cashierGrpRow);
			} // try
			catch (Exception e) {
				// RejectChanges rolls back every pending change in all tables of mainDataSet, not
				// just this row, before the error is rethrown.
				mainDataSet.RejectChanges();
				Log.Write(e, this);
				throw;
			}
		} // Add

		/// <summary>
		/// Returns what GetLatestPrimatyKey reports for the group id column, unchanged; no
		/// increment is done here.
		/// </summary>
		int IUpdateCashierGrpFormAddCashierGrpDomain.GetNewCashierGrpId() {
			Log.Write("GetNewCashierGrpId()", Log.MessageType.Information, this);
			try {
				int latestCashierGrpId = dbManager.GetLatestPrimatyKey(CashierGrpTableName,
					CashierGrpCashierGrpIdColumnName);
				return latestCashierGrpId;
			}
			catch (Exception e) {
				Log.Write(e, this);
				throw;
			}
		} // GetNewCashierGrpId

		#endregion

		#region IUpdateCashierGrpFormModifyCashierGrpDomain Members

		/// <summary>
		/// Changes the name and disabled flag only on a group row already in mainDataSet, such as
		/// one loaded by LoadRecordIntoDataSet or added by Add. For any other id the call does
		/// nothing. Unlike Add, a failure here does not reject mainDataSet's changes.
		/// </summary>
		void IUpdateCashierGrpFormModifyCashierGrpDomain.Modify(int cashierGrpId, string cashierGrpName,
			bool cashierGrpDisabled) 
		{
			message = string.Format("Modify({0},{1},{2})", cashierGrpId.ToString(),
				cashierGrpName, cashierGrpDisabled.ToString());
			Log.Write(message, Log.MessageType.Information, this);
			try {
				SendInfoEventToInterface(DomainResourceManager.GetString(DomainResourceKeys.CashierGrpDataUpdate));
				MainDataSet.CASHIERGRPRow cashierGrpRow =
					mainDataSet.CASHIERGRP.FindByCASHIERGRPID(cashierGrpId);
				if (cashierGrpRow != null) {
					cashierGrpRow.CASHIERGRPNAME = cashierGrpName;
					cashierGrpRow.CASHIERGRPDISABLED = (short)(cashierGrpDisabled? 1: 0);
				}
			} // try
			catch (Exception e) {
				Log.Write(e, this);
				throw;
			}
		} // Modify

		#endregion

		/// <summary>
		/// Only resets RecordWasFound; the other cashierGrpInfo fields keep their last values.
		/// </summary>
		public override void ClearSource() {
			cashierGrpInfo.RecordWasFound = false;
		}

		/// <summary>
		/// Removes every row of mainDataSet.CASHIERGRP, pending ones included.
		/// </summary>
		public override void ClearUsedMainDataSetTables() {
			mainDataSet.CASHIERGRP.Clear();
		}

	} // UpdateCashierGrpFormCashierGrpChildDomain

	/// <summary>
	/// Edits a group's privileges. LoadDataIntoDataSet loads the group's CASHIERPVG rows into
	/// cashierPvgTable and mainDataSet, and Update sets or adds one privilege row in mainDataSet.
	/// </summary>
	class UpdateCashierGrpFormCashierPvgChildDomain: ChildBaseDamain, IUpdateCashierGrpFormUpdateCashierPvgDomain,
			IUpdateCashierGrpFormShowCashierPvgDomain, IUpdateCashierGrpFormCashierPvgDomain {
		private DBManager dbManager;
		private DataTable cashierPvgTable;
		private string message;

		public UpdateCashierGrpFormCashierPvgChildDomain(DBManager dbManager, MainDataSet mainDataSet):
			base(mainDataSet) {
			this.dbManager = dbManager;
			cashierPvgTable = new DataTable(CashierPvgTableName);
		} // UpdateCashierGrpFormCashierPvgChildDomain

		#region IUpdateCashierGrpFormCashierPvgDomain Members

		IUpdateCashierGrpFormShowCashierPvgDomain IUpdateCashierGrpFormCashierPvgDomain.IShowDomain {
			get { return this; }
		}

		IUpdateCashierGrpFormUpdateCashierPvgDomain IUpdateCashierGrpFormCashierPvgDomain.IUpdateDomain {
			get { return this; }
		}

		#endregion

		#region IUpdateCashierGrpFormUpdateCashierPvgDomain Members

		/// <summary>
		/// Looks the privilege row up by the pair of privilege key (the enum's int value) and group
		/// id. An existing row gets its value set; otherwise a new row with DELFLAG 0 and UPDATENUM
		/// 0 is added. For example, group 7, a key whose value is 3 and allowed true with no
		/// existing row add a row with group 7, key 3 and value 1.
		/// </summary>
		void IUpdateCashierGrpFormUpdateCashierPvgDomain.Update(int cashierGrpId, CashierPermissions cashierKey,
			bool allowed) {
			message = string.Format("Update({0},{1},{2})",
				cashierGrpId.ToString(), cashierKey.ToString(), allowed.ToString());
			Log.Write(message, Log.MessageType.Information, this);
			try {
				MainDataSet.CASHIERPVGRow cashierPvgRow =
					mainDataSet.CASHIERPVG.FindByCASHIERPVGKEYCASHIERGRPID((int)cashierKey, cashierGrpId);
				if (cashierPvgRow != null) {
					SendInfoEventToInterface(DomainResourceManager.GetString(
						DomainResourceKeys.CashierPvgDataUpdate));
					cashierPvgRow.CASHIERPVGVALUE = (short)(allowed? 1: 0);
				}
				else {
					SendInfoEventToInterface(DomainResourceManager.GetString(
						DomainResourceKeys.CashierPvgData));
					MainDataSet.CASHIERPVGRow newCashierPvgRow = mainDataSet.CASHIERPVG.NewCASHIERPVGRow();
					newCashierPvgRow.CASHIERGRPID = cashierGrpId;
					newCashierPvgRow.CASHIERPVGKEY = (int)cashierKey;
					newCashierPvgRow.CASHIERPVGVALUE = (short)(allowed? 1: 0);
					newCashierPvgRow.DELFLAG = 0;
					newCashierPvgRow.UPDATENUM = 0;
					mainDataSet.CASHIERPVG.AddCASHIERPVGRow(newCashierPvgRow);
				}
			} // try
			catch (Exception e) {
				// As in Add, a failure rolls back all pending changes of mainDataSet, not only
				// this privilege row.
				mainDataSet.RejectChanges();
				Log.Write(e, this);
				throw;
			}
		} // Update

		#endregion

		#region IUpdateCashierGrpFormShowCashierPvgDomain Members

		/// <summary>
		/// Loads every CASHIERPVG row of the group, with no DELFLAG filter, into a new
		/// cashierPvgTable and merges it into mainDataSet. Merge copies the rows, so Source keeps
		/// the loaded values and later Update calls do not show up in it.
		/// </summary>
		void IUpdateCashierGrpFormShowCashierPvgDomain.LoadDataIntoDataSet(int cashierGrpId) {
			message = string.Format("LoadDataIntoDataSet({0})", cashierGrpId.ToString());
			Log.Write(message, Log.MessageType.Information, this);
			try {
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(
					DomainResourceKeys.CashierGrpPvgDirectoryLoading));

				string strWhere = string.Format("{0} = {1}", CashierPvgCashierGrpIdColumnName, cashierGrpId.ToString());
				cashierPvgTable = dbManager.GetDir(CashierPvgTableName, strWhere, "", "", false);
				// объединяем загруженные данные с данными DataSet
				mainDataSet.Merge(cashierPvgTable);
				return;
			} // try
			catch (Exception e) {
				Log.Write(e, this);
				throw;
			}
			finally {
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		} // LoadDataIntoDataSet

		DataTable IUpdateCashierGrpFormShowCashierPvgDomain.Source {
			get { return cashierPvgTable; }
		}

		string IUpdateCashierGrpFormShowCashierPvgDomain.CashierPvgKeyColumnName {
			get { return CashierPvgCashierPvgKeyColumnName; }
		}

		string IUpdateCashierGrpFormShowCashierPvgDomain.CashierPvgValueColumnName {
			get { return CashierPvgCashierPvgValueColumnName; }
		}

		#endregion

		/// <summary>
		/// Empties the loaded table only; the copies in mainDataSet remain until
		/// ClearUsedMainDataSetTables.
		/// </summary>
		public override void ClearSource() {
			cashierPvgTable.Clear();
		}

		/// <summary>
		/// Removes every row of mainDataSet.CASHIERPVG, pending privilege changes included.
		/// </summary>
		public override void ClearUsedMainDataSetTables() {
			mainDataSet.CASHIERPVG.Clear();
		}

	} // UpdateCashierGrpFormCashierPvgChildDomain

} // namespace QuaneRen.MP2003.SAManager.Domain
