/*
 * Serves a cashier edit form. It looks up cashiers in the database by key or by name and returns
 * each result as a CashierInfo value. It loads one cashier record into mainDataSet, copies it into
 * a cached cashierInfo, and stages Add, Modify and Restore as row changes in mainDataSet.CASHIER.
 * Database access in this class is read-only through dbManager, apart from fetching a new id.
 * Modify and Restore only change a row that is already in mainDataSet.CASHIER, so
 * LoadRecordIntoDataSet has to run first; without it they do nothing.
 */
using System;
using System.Data;

using QuaneRen.MP2003.SAManager;
using QuaneRen.Globals;


namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdateCashierFormCashierChildDomain : 
		ChildBaseDamain, 
		IUpdateCashierFormRestoreCashierDomain,
		IUpdateCashierFormModifyCashierDomain,
		IUpdateCashierFormAddCashierDomain,
		IUpdateCashierFormShowCashierDomain,
		IUpdateCashierFormCashierDomain
	{
		private DBManager dbManager;
		private string message;
		private CashierInfo cashierInfo;

		public UpdateCashierFormCashierChildDomain(DBManager dbManager, MainDataSet mainDataSet)
			: base(mainDataSet)
		{
			this.dbManager = dbManager;
			// RecordWasFound stays false until LoadRecordIntoDataSet finds a row.
			this.cashierInfo.RecordWasFound = false;
		}

		#region IUpdateCashierFormCashierDomain implementation

		/// <summary>
		/// Doubles single quotes so the key fits inside the quoted SQL literal; for example, O'Neil
		/// becomes the condition key-column = 'O''Neil'.
		/// </summary>
		CashierInfo IUpdateCashierFormCashierDomain.GetCashierInfoByCashierKey(string cashierKey)
		{
			message = string.Format("GetCashierInfoByCashierKey({0})", cashierKey);
			Log.Write(message, Log.MessageType.Trace, this);

			cashierKey = cashierKey.Replace("'", "''");
			string cond = string.Format("{0} = '{1}'", CashierCashierKeyColumnName, cashierKey);

			return GetCashierInfo(cond);
		}

		/// <summary>
		/// Same quote doubling as the key lookup, applied to the cashier name column.
		/// </summary>
		CashierInfo IUpdateCashierFormCashierDomain.GetCashierInfoByCashierName(string cashierName)
		{
			message = string.Format("GetCashierInfoByCashierName({0})", cashierName);
			Log.Write(message, Log.MessageType.Trace, this);

			cashierName = cashierName.Replace("'", "''");
			string cond = string.Format("{0} = '{1}'", CashierCashierNameColumnName, cashierName);

			return GetCashierInfo(cond);
		}

		IUpdateCashierFormShowCashierDomain IUpdateCashierFormCashierDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		IUpdateCashierFormAddCashierDomain IUpdateCashierFormCashierDomain.IAddDomain
		{
			get
			{
				return this;
			}
		}

		IUpdateCashierFormModifyCashierDomain IUpdateCashierFormCashierDomain.IModifyDomain
		{
			get
			{
				return this;
			}
		}

		IUpdateCashierFormRestoreCashierDomain IUpdateCashierFormCashierDomain.IRestoreDomain
		{
			get
			{
				return this;
			}
		}
		#endregion

		#region IUpdateCashierFormShowCashierDomain implementation
		/// <summary>
		/// Loads one cashier by id into mainDataSet and copies it into cashierInfo. Short flags
		/// become booleans, where 1 gives true and any other value gives false. If no row is found
		/// the method returns early and leaves cashierInfo unchanged, including a RecordWasFound
		/// that may still be true from an earlier load. The finally block still runs on that early
		/// return.
		/// </summary>
		void IUpdateCashierFormShowCashierDomain.LoadRecordIntoDataSet(int cashierId)
		{
			message = string.Format("LoadRecordIntoDataSet({0})", cashierId.ToString());
			Log.Write(message, Log.MessageType.Trace, this);

			DataTable t = null;
			try
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(DomainResourceManager.GetString(2003));

				string cond = string.Format("{0} = {1}", CashierCashierIdColumnName, cashierId.ToString());

				t = dbManager.GetDir(CashierTableName, cond, "", "", false);
				if (t == null || t.Rows.Count == 0)
				{
					return;
				}

				mainDataSet.Merge(t);

				// The lookup runs in mainDataSet after the merge, so it finds the row just merged
				// even if the table already held an older copy.
				MainDataSet.CASHIERRow row = this.mainDataSet.CASHIER.FindByCASHIERID(cashierId);
				this.cashierInfo.RecordWasFound = true;
				this.cashierInfo.CashierId = row.CASHIERID;
				this.cashierInfo.CashierGrpId = row.CASHIERGRPID;
				this.cashierInfo.CashierKey = row.CASHIERKEY;
				this.cashierInfo.CashierName = row.CASHIERNAME;
				this.cashierInfo.CashierDisabled = (row.CASHIERDISABLED == 1);
				this.cashierInfo.CashierSareaControl = (row.CASHIERSAREACONTROL == 1);
				this.cashierInfo.Delflag = (row.DELFLAG == 1);
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
				// The rows now live in mainDataSet, so the temporary table is emptied.
				if (t != null)
				{
					t.Clear();
				}
			}
		}

		CashierInfo IUpdateCashierFormShowCashierDomain.Source
		{
			get
			{
				return this.cashierInfo;
			}
		}
		#endregion

		#region IUpdateCashierFormAddCashierDomain implementation
		/// <summary>
		/// Stages a new cashier in the Added state with delete flag 0 and update number 0, turning
		/// each boolean into 1 or 0. The caller supplies the id, for example from GetNewCashierId.
		/// </summary>
		void IUpdateCashierFormAddCashierDomain.Add(
						int cashierId, 
						int cashierGrpId,
						string cashierKey, 
						string cashierName,
						bool cashierDisabled,
						bool cashierSareaControl)
		{
			message = string.Format("Add({0},{1},{2},{3},{4},{5})", cashierId.ToString(), cashierGrpId.ToString(), cashierKey, cashierName, cashierDisabled.ToString(), cashierSareaControl.ToString());
			Log.Write(message, Log.MessageType.Trace, this);

			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString(2002));

				MainDataSet.CASHIERRow newRow = mainDataSet.CASHIER.NewCASHIERRow();

				newRow.CASHIERID = cashierId;
				newRow.CASHIERGRPID = cashierGrpId;
				newRow.CASHIERKEY = cashierKey;
				newRow.CASHIERNAME = cashierName;
				newRow.CASHIERDISABLED = (short)(cashierDisabled ? 1 : 0);
				newRow.CASHIERSAREACONTROL = (short)(cashierSareaControl ? 1 : 0);
				newRow.DELFLAG = 0;
				newRow.UPDATENUM = 0;

				mainDataSet.CASHIER.AddCASHIERRow(newRow);
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}

		/// <summary>
		/// Only returns what dbManager reports for the cashier id column; Add does not call it, so
		/// the caller has to pass the result in.
		/// </summary>
		int IUpdateCashierFormAddCashierDomain.GetNewCashierId()
		{
			return dbManager.GetLatestPrimatyKey(CashierTableName, CashierCashierIdColumnName);
		}
		#endregion 

		#region IUpdateCashierFormRestoreCashierDomain implementation
		/// <summary>
		/// Works like Modify but also sets the delete flag to 0, which undeletes the cashier. It
		/// does nothing if the id is not in mainDataSet.CASHIER.
		/// </summary>
		void IUpdateCashierFormRestoreCashierDomain.Restore(
						int cashierId, 
						int cashierGrpId,
						string cashierKey, 
						string cashierName,
						bool cashierDisabled,
						bool cashierSareaControl)
		{
			message = string.Format("Add({0},{1},{2},{3},{4})", cashierGrpId.ToString(), cashierKey, cashierName, cashierDisabled.ToString(), cashierSareaControl.ToString());
			Log.Write(message, Log.MessageType.Trace, this);

			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString(2000));

				MainDataSet.CASHIERRow row = mainDataSet.CASHIER.FindByCASHIERID(cashierId);
				if (row != null)
				{
					row.CASHIERGRPID = cashierGrpId;
					row.CASHIERKEY = cashierKey;
					row.CASHIERNAME = cashierName;
					row.CASHIERDISABLED = (short)(cashierDisabled ? 1 : 0);
					row.CASHIERSAREACONTROL = (short)(cashierSareaControl ? 1 : 0);
					row.DELFLAG = 0;
				}
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}
		#endregion

		#region IUpdateCashierFormModifyCashierDomain implementation
		/// <summary>
		/// Changes the editable fields of a loaded cashier but leaves the delete flag and update
		/// number alone. An id that is not in mainDataSet is ignored.
		/// </summary>
		void IUpdateCashierFormModifyCashierDomain.Modify(
						int cashierId, 
						int cashierGrpId,
						string cashierKey, 
						string cashierName,
						bool cashierDisabled,
						bool cashierSareaControl)
		{
			message = string.Format("Add({0},{1},{2},{3},{4})", cashierGrpId.ToString(), cashierKey, cashierName, cashierDisabled.ToString(), cashierSareaControl.ToString());
			Log.Write(message, Log.MessageType.Trace, this);

			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString(2001));

				MainDataSet.CASHIERRow row = mainDataSet.CASHIER.FindByCASHIERID(cashierId);
				if (row != null)
				{
					row.CASHIERGRPID = cashierGrpId;
					row.CASHIERKEY = cashierKey;
					row.CASHIERNAME = cashierName;
					row.CASHIERDISABLED = (short)(cashierDisabled ? 1 : 0);
					row.CASHIERSAREACONTROL = (short)(cashierSareaControl ? 1 : 0);
				}
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}
		#endregion

		/// <summary>
		/// Resets only the found flag; the other cashierInfo fields keep the previous values.
		/// </summary>
		public override void ClearSource()
		{
			this.cashierInfo.RecordWasFound = false;
		}

		/// <summary>
		/// Empties the shared CASHIER table, throwing away any staged Add, Modify or Restore.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.CASHIER.Clear();
		}

		#region Helpers

		/// <summary>
		/// Builds the result in a local variable that hides the field, so lookups never change the
		/// cached cashierInfo. Only the first matching row is read. Casts expect exact column
		/// types, so a database null fails the cast. There is no catch, so exceptions reach the
		/// caller without being logged, but the table is still cleared.
		/// </summary>
		private CashierInfo GetCashierInfo(string condition)
		{
			message = string.Format("GetCashierInfo({0})", condition);
			Log.Write(message, Log.MessageType.Trace, this);

			DataTable dataTable = null;
			CashierInfo cashierInfo = default(CashierInfo);

			try
			{
				dataTable = dbManager.GetDir(CashierTableName, condition, "", "", false);
				if (dataTable == null || dataTable.Rows.Count == 0 || dataTable.Rows[0] == null)
				{
					cashierInfo.RecordWasFound = false;
				}
				else
				{
					DataRow row = dataTable.Rows[0];
					cashierInfo.RecordWasFound = true;
					cashierInfo.CashierId = (int)row[CashierCashierIdColumnName];
					cashierInfo.CashierGrpId = (int)row[CashierCashierGrpIdColumnName];
					cashierInfo.CashierKey = (string)row[CashierCashierKeyColumnName];
					cashierInfo.CashierName = (string)row[CashierCashierNameColumnName];
					cashierInfo.CashierDisabled = ((short)row[CashierCashierDisabledColumnName]) == 1;
					cashierInfo.CashierSareaControl = ((short)row[CashierCashierSareaControlColumnName]) == 1;
					cashierInfo.Delflag = ((short)row[CashierDelflagColumnName]) == 1;
				}
				
				return cashierInfo;
			}
			finally
			{
				if (dataTable != null)
				{
					dataTable.Clear();
				}
			}

		}
		#endregion


	}
}
