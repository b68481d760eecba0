/*
 * Backs the cash profile list form. It loads the id and name of either deleted or non-deleted
 * profiles into its own DataTable, exposed as Source, and UpdateSource keeps that list in step
 * with pending CASHPROFILE edits. Delete, Restore and CreateCopy follow one pattern: each pulls
 * the profile row and its rows in five dependent tables from the database into the shared
 * MainDataSet, then edits those merged rows in memory, and none of them writes back to the
 * database. This one object serves the show, delete and restore interfaces, which are reached
 * through the properties of ICashProfileFormCashProfileDomain.
 */
using System;
using System.Data;
using System.Data.OleDb;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals.UserPermission;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// All four form interfaces are implemented explicitly, so callers reach each member only
	/// through a reference of the matching interface type.
	/// </summary>
	internal class CashProfileFormCashProfileChildDomain : ChildBaseDamain, ICashProfileFormCashProfileDomain,
		ICashProfileFormShowCashProfileDomain, ICashProfileFormDeleteCashProfileDomain,
		ICashProfileFormRestoreCashProfileDomain
	{
		#region Constructor.

		public CashProfileFormCashProfileChildDomain(DBManager dbManager, MainDataSet mainDataSet,
			ICurrentSAUserPermissionsDomain userPermissions): base(mainDataSet)
		{
			this.dbManager = dbManager;
			// Permission checks are scoped to the CashProfile object of the current user's
			// permissions and handed out through the IPermissions property.
			permissions = new Permissions(userPermissions, PermissionObject.CashProfile);
			// Starts as an empty table with the CASHPROFILE name; LoadCashProfileTable later
			// replaces it with a query result.
			cashProfileTable = new DataTable(CashProfileTableName);
		}
		
		#endregion 
		
		#region ICashProfileFormCashProfileDomain Members

		/// <summary>
		/// Counts rows in the Sarea table that point at the given profile and whose delete-flag
		/// column is 0, by running SELECT COUNT(*) through GetScalar. Convert.ToInt32 turns the
		/// provider's scalar into an int. For profile 7 the query ends with "&lt;id column&gt; = 7
		/// AND &lt;flag column&gt; = 0".
		/// </summary>
		int ICashProfileFormCashProfileDomain.GetNumberNotDeletedSareaRecords(int cashProfileId)
		{
			message = string.Format("GetNumberNotDeletedCashRecords({0})", cashProfileId.ToString());
			Log.Write(message, Log.MessageType.Trace, this);

			try
			{
				string filter = string.Format("{0} = {1} AND {2} = 0", CashProfileCashProfileIdColumnName,
					cashProfileId.ToString(), CashProfileDelflagColumnName);
				string strSelect = string.Format("SELECT COUNT(*) FROM {0} WHERE {1}", SareaTableName, filter);

				return Convert.ToInt32(dbManager.GetScalar(strSelect));
			}

			catch(Exception e)
			{
				Log.Write(e, this);
				// Logging happens before the bare throw, which rethrows the exception with its
				// original stack so the caller still sees the failure.
				throw;
			}
		}

		/// <summary>
		/// Loads the profile and its color, Pvg, SPvg, key and BPvg rows into MainDataSet. It then
		/// moves every merged row that carries cashProfileId onto the key returned by
		/// GetLatestPrimatyKey and prefixes the profile name with a localized marker. Only the
		/// in-memory rows change.
		/// </summary>
		void ICashProfileFormCashProfileDomain.CreateCopy(int cashProfileId)
		{
			message = string.Format("Copy({0})", cashProfileId.ToString());
			Log.Write(message, Log.MessageType.Trace, this);
			
			DataTable copyTable = null;
			string filter = "";

			try
			{
				// CashProfile
				SendInfoEventToInterface(DomainResourceManager.GetString("MPSAManager.SendingInfo.ReceivingDataForDeleteCashProfile"));
				filter = string.Format("{0} = {1}", CashProfileCashProfileIdColumnName, cashProfileId.ToString());
				// GetDir with a filter returns the matching rows of the named table. Merge copies
				// them into the MainDataSet table of the same name, and the buffer is then cleared
				// and reused for the next table.
				copyTable = dbManager.GetDir(CashProfileTableName, filter, "", "", false);
				mainDataSet.Merge(copyTable);
				copyTable.Clear();

				// CashProfileColor
				filter = string.Format("{0} = {1}", CashProfileColorCashProfileIdColumnName, cashProfileId.ToString());
				copyTable = dbManager.GetDir(CashProfileColorTableName, filter, "", "", false);
				mainDataSet.Merge(copyTable);
				copyTable.Clear();

				// CashProfilePvg
				filter = string.Format("{0} = {1}", CashProfilePvgCashProfileIdColumnName, cashProfileId.ToString());
				copyTable = dbManager.GetDir(CashProfilePvgTableName, filter, "", "", false);
				mainDataSet.Merge(copyTable);
				copyTable.Clear();

				// CashProfileSPvg
				filter = string.Format("{0} = {1}", CashProfileSPvgCashProfileIdColumnName, cashProfileId.ToString());
				copyTable = dbManager.GetDir(CashProfileSPvgTableName, filter, "", "", false);
				mainDataSet.Merge(copyTable);
				copyTable.Clear();

				// CashProfileKey
				filter = string.Format("{0} = {1}", CashProfileKeyCashProfileIdColumnName, cashProfileId.ToString());
				copyTable = dbManager.GetDir(CashProfileKeyTableName, filter, "", "", false);
				mainDataSet.Merge(copyTable);
				copyTable.Clear();

				// CashProfileBPvg
				filter = string.Format("{0} = {1}", CashProfileBPvgCashProfileIdColumnName, cashProfileId.ToString());
				copyTable = dbManager.GetDir(CashProfileBPvgTableName, filter, "", "", false);
				mainDataSet.Merge(copyTable);
				copyTable.Clear();
				
				SendInfoEventToInterface(DomainResourceManager.GetString("MPSAManager.SendingInfo.CopyingCashProfile"));

				// Update the primary key for the copies
				int newCashProfileId = dbManager.GetLatestPrimatyKey(CashProfileTableName, CashProfileCashProfileIdColumnName);
				// Only rows whose CASHPROFILEID equals the source id are rewritten, so rows of
				// other profiles already held in MainDataSet keep their ids; the four loops that
				// follow apply the same rule to their tables.
				foreach(MainDataSet.CASHPROFILECOLORRow cashProfileColorRow in mainDataSet.CASHPROFILECOLOR)
				{
					if(cashProfileColorRow.CASHPROFILEID == cashProfileId) cashProfileColorRow.CASHPROFILEID = newCashProfileId;
				}
				
				foreach(MainDataSet.CASHPROFILEPVGRow cashProfilePvgRow in mainDataSet.CASHPROFILEPVG)
				{
					if(cashProfilePvgRow.CASHPROFILEID == cashProfileId) cashProfilePvgRow.CASHPROFILEID = newCashProfileId;
				}

				foreach(MainDataSet.CASHPROFILEBPVGRow cashProfileBPvgRow in mainDataSet.CASHPROFILEBPVG)
				{
					if(cashProfileBPvgRow.CASHPROFILEID == cashProfileId) cashProfileBPvgRow.CASHPROFILEID = newCashProfileId;
				}
			
				foreach(MainDataSet.CASHPROFILESPVGRow cashProfileSPvgRow in mainDataSet.CASHPROFILESPVG)
				{
					if(cashProfileSPvgRow.CASHPROFILEID == cashProfileId) cashProfileSPvgRow.CASHPROFILEID = newCashProfileId;
				}
							
				foreach(MainDataSet.CASHPROFILEKEYRow cashProfileKeyRow in mainDataSet.CASHPROFILEKEY)
				{
					if(cashProfileKeyRow.CASHPROFILEID == cashProfileId) cashProfileKeyRow.CASHPROFILEID = newCashProfileId;
				}

				// CashProfile
				MainDataSet.CASHPROFILERow cashProfileRow = mainDataSet.CASHPROFILE.FindByCASHPROFILEID(cashProfileId);
				// The profile row is looked up by its old id. If it is not found, the dependent
				// rows have still been re-keyed, but no id or name changes on the profile.
				if(cashProfileRow != null)
				{
					cashProfileRow.CASHPROFILEID = newCashProfileId;
					// The new name is the localized prefix, a space, then the old name; with a
					// prefix P and a name Main the result is "P Main".
					cashProfileRow.CASHPROFILENAME = string.Format("{0} {1}",
						DomainResourceManager.GetString("MPSAManager.CashProfileCopyingPrefix"),
						cashProfileRow.CASHPROFILENAME);
				}
			}
			catch(Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				// Clearing again here empties the buffer even when an exception is thrown between
				// a GetDir and its Clear.
				if(copyTable != null)
				{
					copyTable.Clear();
				}
			}
		}
		
		#endregion

		#region ICashProfileFormCashProfileDomain Members

		IPermissions ICashProfileFormCashProfileDomain.IPermissions
		{
			get{ return permissions; }
		}
		
		/// <summary>
		/// The show, delete and restore properties all return this instance, so the three views
		/// share cashProfileTable and the rows merged into MainDataSet.
		/// </summary>
		ICashProfileFormShowCashProfileDomain ICashProfileFormCashProfileDomain.IShowDomain
		{
			get{ return this; }
		}

		ICashProfileFormDeleteCashProfileDomain ICashProfileFormCashProfileDomain.IDeleteDomain
		{
			get{ return this; }
		}

		ICashProfileFormRestoreCashProfileDomain ICashProfileFormCashProfileDomain.IRestoreDomain
		{
			get{ return this; }
		}

		#endregion

		#region ICashProfileFormShowCashProfileDomain Members

		/// <summary>
		/// Fills Source with the profiles that are not soft-deleted; LoadDeletedData below does the
		/// same for deleted ones.
		/// </summary>
		void ICashProfileFormShowCashProfileDomain.LoadNotDeletedData()
		{
			Log.Write("LoadNotDeletedData()", Log.MessageType.Trace, this);
			LoadCashProfileTable((int)CompDelflagType.NotDeletedRecord);
		}

		void ICashProfileFormShowCashProfileDomain.LoadDeletedData()
		{
			Log.Write("LoadDeletedData()", Log.MessageType.Trace, this);
			LoadCashProfileTable((int)CompDelflagType.DeletedRecord);
		}

		/// <summary>
		/// Mirrors the pending edits of the CASHPROFILE table held by ModificationManager into
		/// cashProfileTable. It returns true if the list changed and false when there was nothing
		/// to apply. Added rows are appended with their id and name, Modified rows are updated or
		/// removed, and rows in any other state are skipped.
		/// </summary>
		bool ICashProfileFormShowCashProfileDomain.UpdateSource()
		{
			Log.Write("UpdateSource()", Log.MessageType.Trace, this);

			try
			{
				bool result = false;
				MainDataSet.CASHPROFILEDataTable changedTable = (MainDataSet.CASHPROFILEDataTable)
					ModificationManager.GetInstance().DataSet.CASHPROFILE.GetChanges();
				// GetChanges returns null when the table has no pending changes, hence the null
				// check beside the count check.
				if(changedTable == null || changedTable.Rows.Count == 0) return result;
				DataRow newRow;

				foreach(MainDataSet.CASHPROFILERow changedRow in changedTable.Rows)
				{
					switch(changedRow.RowState)
					{
						case DataRowState.Added:
							newRow = cashProfileTable.NewRow();
							newRow[CashProfileCashProfileIdColumnName] = changedRow.CASHPROFILEID;
							newRow[CashProfileCashProfileNameColumnName] = changedRow.CASHPROFILENAME;
							cashProfileTable.Rows.Add(newRow);
							result = true;
							break;

						case DataRowState.Modified:
							// The Original version of the delete flag shows whether the row was
							// deleted before this edit; DELFLAG gives its state now.
							short originalDelflag = (short)changedRow[CashProfileDelflagColumnName,
								DataRowVersion.Original];
							short currentDelflag = changedRow.DELFLAG;
							// Rows.Find searches by primary key, so cashProfileTable needs one on
							// the id column. A profile that is not in the loaded list gives null
							// and is left untouched.
							DataRow rowForModification = (DataRow)cashProfileTable.Rows.Find(changedRow.CASHPROFILEID);
						
							// Only an edit that keeps the profile not deleted updates its id and
							// name in place. Every other case removes the row from the list if it
							// is there: a flag change in either direction, or an edit to a row
							// that stays deleted. For example, a profile whose flag goes from not
							// deleted to deleted drops out of the shown list.
							if(originalDelflag == (short)CompDelflagType.NotDeletedRecord &&
								currentDelflag == (short)CompDelflagType.NotDeletedRecord)
							{
								if(rowForModification != null)
								{
									rowForModification[CashProfileCashProfileIdColumnName] = changedRow.CASHPROFILEID;
									rowForModification[CashProfileCashProfileNameColumnName] = changedRow.CASHPROFILENAME;
									result = true;
								}
							}
							else
							{
								if(rowForModification != null)
								{
									rowForModification.Delete();
									result = true;
								}
							}
							break;
					}
				}
				
				if(result)
				{
					// AcceptChanges commits the appended, updated and deleted rows, so the list
					// table holds no pending state afterwards and deleted rows are physically
					// gone.
					cashProfileTable.AcceptChanges();
				}

				return result;
			}
			catch(Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}
		
		DataTable ICashProfileFormShowCashProfileDomain.Source
		{
			get{ return cashProfileTable; }
		}

		string ICashProfileFormShowCashProfileDomain.CashProfileIdColumnName
		{
			get{ return CashProfileCashProfileIdColumnName; }
		}
		
		string ICashProfileFormShowCashProfileDomain.CashProfileNameColumnName
		{
			get{ return CashProfileCashProfileNameColumnName; }
		}
		
		#endregion

		#region ICashProfileFormDeleteCashProfileDomain Members

		/// <summary>
		/// Soft-deletes a profile in memory. After loading the profile and its five dependent
		/// tables into MainDataSet, it sets DELFLAG to the deleted value on every row that refers
		/// to cashProfileId. No row is removed and nothing is saved here.
		/// </summary>
		void ICashProfileFormDeleteCashProfileDomain.Delete(int cashProfileId)
		{
			message = string.Format("Delete({0})", cashProfileId.ToString());
			Log.Write(message, Log.MessageType.Trace, this);
			
			DataTable deleteReceivingTable = null;
			string filter = "";

			try
			{
				// CashProfile
				SendInfoEventToInterface(DomainResourceManager.GetString("MPSAManager.SendingInfo.ReceivingDataForDeleteCashProfile"));
				filter = string.Format("{0} = {1}", CashProfileCashProfileIdColumnName, cashProfileId.ToString());
				deleteReceivingTable = dbManager.GetDir(CashProfileTableName, filter, "", "", false);
				mainDataSet.Merge(deleteReceivingTable);
				deleteReceivingTable.Clear();

				// CashProfileColor
				filter = string.Format("{0} = {1}", CashProfileColorCashProfileIdColumnName, cashProfileId.ToString());
				deleteReceivingTable = dbManager.GetDir(CashProfileColorTableName, filter, "", "", false);
				mainDataSet.Merge(deleteReceivingTable);
				deleteReceivingTable.Clear();

				// CashProfilePvg
				filter = string.Format("{0} = {1}", CashProfilePvgCashProfileIdColumnName, cashProfileId.ToString());
				deleteReceivingTable = dbManager.GetDir(CashProfilePvgTableName, filter, "", "", false);
				mainDataSet.Merge(deleteReceivingTable);
				deleteReceivingTable.Clear();

				// CashProfileSPvg
				filter = string.Format("{0} = {1}", CashProfileSPvgCashProfileIdColumnName, cashProfileId.ToString());
				deleteReceivingTable = dbManager.GetDir(CashProfileSPvgTableName, filter, "", "", false);
				mainDataSet.Merge(deleteReceivingTable);
				deleteReceivingTable.Clear();

				// CashProfileKey
				filter = string.Format("{0} = {1}", CashProfileKeyCashProfileIdColumnName, cashProfileId.ToString());
				deleteReceivingTable = dbManager.GetDir(CashProfileKeyTableName, filter, "", "", false);
				mainDataSet.Merge(deleteReceivingTable);
				deleteReceivingTable.Clear();

				// CashProfileBPvg
				filter = string.Format("{0} = {1}", CashProfileBPvgCashProfileIdColumnName, cashProfileId.ToString());
				deleteReceivingTable = dbManager.GetDir(CashProfileBPvgTableName, filter, "", "", false);
				mainDataSet.Merge(deleteReceivingTable);
				deleteReceivingTable.Clear();
				
				SendInfoEventToInterface(DomainResourceManager.GetString("MPSAManager.SendingInfo.DeletingCashProfile"));
				
				// Deleting receivings
				foreach(MainDataSet.CASHPROFILECOLORRow cashProfileColorRow in mainDataSet.CASHPROFILECOLOR)
				{
					if(cashProfileColorRow.CASHPROFILEID == cashProfileId) cashProfileColorRow.DELFLAG = (short)CompDelflagType.DeletedRecord;
				}
				
				foreach(MainDataSet.CASHPROFILEPVGRow cashProfilePvgRow in mainDataSet.CASHPROFILEPVG)
				{
					if(cashProfilePvgRow.CASHPROFILEID == cashProfileId) cashProfilePvgRow.DELFLAG = (short)CompDelflagType.DeletedRecord;
				}

				foreach(MainDataSet.CASHPROFILEBPVGRow cashProfileBPvgRow in mainDataSet.CASHPROFILEBPVG)
				{
					if(cashProfileBPvgRow.CASHPROFILEID == cashProfileId) cashProfileBPvgRow.DELFLAG = (short)CompDelflagType.DeletedRecord;
				}

				foreach(MainDataSet.CASHPROFILESPVGRow cashProfileSPvgRow in mainDataSet.CASHPROFILESPVG)
				{
					if(cashProfileSPvgRow.CASHPROFILEID == cashProfileId) cashProfileSPvgRow.DELFLAG = (short)CompDelflagType.DeletedRecord;
				}
			
				foreach(MainDataSet.CASHPROFILEKEYRow cashProfileKeyRow in mainDataSet.CASHPROFILEKEY)
				{
					if(cashProfileKeyRow.CASHPROFILEID == cashProfileId) cashProfileKeyRow.DELFLAG = (short)CompDelflagType.DeletedRecord;
				}

				// If the profile row is missing, the dependent rows already flagged above stay
				// flagged.
				MainDataSet.CASHPROFILERow cashProfileRow = mainDataSet.CASHPROFILE.FindByCASHPROFILEID(cashProfileId);
				if(cashProfileRow != null)
				{
					cashProfileRow.DELFLAG = (short)CompDelflagType.DeletedRecord;
				}
			}
			catch(Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				if(deleteReceivingTable != null)
				{
					deleteReceivingTable.Clear();
				}
			}	
		}
		
		#endregion

		#region ICashProfileFormRestoreCashProfileDomain Members

		/// <summary>
		/// Works like Delete on the same six tables, but sets DELFLAG back to the not-deleted value
		/// on every matching row.
		/// </summary>
		void ICashProfileFormRestoreCashProfileDomain.Restore(int cashProfileId)
		{
			message = string.Format("Restore({0})", cashProfileId.ToString());
			Log.Write(message, Log.MessageType.Trace, this);
			
			DataTable restoreReceivingTable = null;
			string filter = "";

			try
			{
				// CashProfile
				SendInfoEventToInterface(DomainResourceManager.GetString("MPSAManager.SendingInfo.ReceivingDataForDeleteCashProfile"));
				filter = string.Format("{0} = {1}", CashProfileCashProfileIdColumnName, cashProfileId.ToString());
				restoreReceivingTable = dbManager.GetDir(CashProfileTableName, filter, "", "", false);
				mainDataSet.Merge(restoreReceivingTable);
				restoreReceivingTable.Clear();

				// CashProfileColor
				filter = string.Format("{0} = {1}", CashProfileColorCashProfileIdColumnName, cashProfileId.ToString());
				restoreReceivingTable = dbManager.GetDir(CashProfileColorTableName, filter, "", "", false);
				mainDataSet.Merge(restoreReceivingTable);
				restoreReceivingTable.Clear();

				// CashProfilePvg
				filter = string.Format("{0} = {1}", CashProfilePvgCashProfileIdColumnName, cashProfileId.ToString());
				restoreReceivingTable = dbManager.GetDir(CashProfilePvgTableName, filter, "", "", false);
				mainDataSet.Merge(restoreReceivingTable);
				restoreReceivingTable.Clear();

				// CashProfileSPvg
				filter = string.Format("{0} = {1}", CashProfileSPvgCashProfileIdColumnName, cashProfileId.ToString());
				restoreReceivingTable = dbManager.GetDir(CashProfileSPvgTableName, filter, "", "", false);
				mainDataSet.Merge(restoreReceivingTable);
				restoreReceivingTable.Clear();

				// CashProfileKey
				filter = string.Format("{0} = {1}", CashProfileKeyCashProfileIdColumnName, cashProfileId.ToString());
				restoreReceivingTable = dbManager.GetDir(CashProfileKeyTableName, filter, "", "", false);
				mainDataSet.Merge(restoreReceivingTable);
				restoreReceivingTable.Clear();

				// CashProfileBPvg
				filter = string.Format("{0} = {1}", CashProfileBPvgCashProfileIdColumnName, cashProfileId.ToString());
				restoreReceivingTable = dbManager.GetDir(CashProfileBPvgTableName, filter, "", "", false);
				mainDataSet.Merge(restoreReceivingTable);
				restoreReceivingTable.Clear();
				
				SendInfoEventToInterface(DomainResourceManager.GetString("MPSAManager.SendingInfo.RestoringCashProfile"));
				
				// Restoring receivings
				foreach(MainDataSet.CASHPROFILECOLORRow cashProfileColorRow in mainDataSet.CASHPROFILECOLOR)
				{
					if(cashProfileColorRow.CASHPROFILEID == cashProfileId) cashProfileColorRow.DELFLAG = (short)CompDelflagType.NotDeletedRecord;
				}
				
				foreach(MainDataSet.CASHPROFILEPVGRow cashProfilePvgRow in mainDataSet.CASHPROFILEPVG)
				{
					if(cashProfilePvgRow.CASHPROFILEID == cashProfileId) cashProfilePvgRow.DELFLAG = (short)CompDelflagType.NotDeletedRecord;
				}

				foreach(MainDataSet.CASHPROFILEBPVGRow cashProfileBPvgRow in mainDataSet.CASHPROFILEBPVG)
				{
					if(cashProfileBPvgRow.CASHPROFILEID == cashProfileId) cashProfileBPvgRow.DELFLAG = (short)CompDelflagType.NotDeletedRecord;
				}

				foreach(MainDataSet.CASHPROFILESPVGRow cashProfileSPvgRow in mainDataSet.CASHPROFILESPVG)
				{
					if(cashProfileSPvgRow.CASHPROFILEID == cashProfileId) cashProfileSPvgRow.DELFLAG = (short)CompDelflagType.NotDeletedRecord;
				}
			
				foreach(MainDataSet.CASHPROFILEKEYRow cashProfileKeyRow in mainDataSet.CASHPROFILEKEY)
				{
					if(cashProfileKeyRow.CASHPROFILEID == cashProfileId) cashProfileKeyRow.DELFLAG = (short)CompDelflagType.NotDeletedRecord;
				}

				MainDataSet.CASHPROFILERow cashProfileRow = mainDataSet.CASHPROFILE.FindByCASHPROFILEID(cashProfileId);
				if(cashProfileRow != null)
				{
					cashProfileRow.DELFLAG = (short)CompDelflagType.NotDeletedRecord;
				}
			}
			catch(Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				if(restoreReceivingTable != null)
				{
					restoreReceivingTable.Clear();
				}
			}	
		}
		
		#endregion

		#region ChildBaseDamain Members
		
		/// <summary>
		/// Empties the list shown by the form; the parent domain calls this from
		/// ClearDomainSources.
		/// </summary>
		public override void ClearSource()
		{
			cashProfileTable.Clear();
		}
		
		/// <summary>
		/// Only CASHPROFILE is cleared here; rows merged into the color, Pvg, SPvg, key and BPvg
		/// tables stay in MainDataSet.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			mainDataSet.CASHPROFILE.Clear();	
		}
		
		#endregion

		#region Private Members

		/// <summary>
		/// Replaces cashProfileTable with the id and name of every profile whose delete flag equals
		/// delflag. The work is bracketed by start and finish DB events, and the finally block
		/// sends the finish event even when the query throws.
		/// </summary>
		private void LoadCashProfileTable(int delflag)
		{
			message = string.Format("LoadCAshProfileTable({0})", delflag.ToString());
			Log.Write(message, Log.MessageType.Trace, this);

			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString("MPSAManager.SendingInfo.ReceivingCashProfileList"));

				string field = string.Format("{0},{1}", CashProfileCashProfileIdColumnName,
					CashProfileCashProfileNameColumnName);

				string condition = string.Format("{0} = {1}", CashProfileDelflagColumnName, delflag.ToString());
				string order = string.Format("SELECT {0} FROM {1} WHERE {2}", field, CashProfileTableName,
					condition);
				
				// The old table is emptied before the reference is swapped, so a caller still
				// holding the previous Source sees an empty table.
				cashProfileTable.Clear();
				cashProfileTable = dbManager.GetDir(order);
				// GetDir receives only the SELECT text here, so the table name is set afterwards
				// to match the one given in the constructor.
				cashProfileTable.TableName = CashProfileTableName;
			}

			catch(Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}
		
		private DBManager dbManager;
		/// <summary>
		/// Scratch text for trace messages; each method overwrites it before logging.
		/// </summary>
		private string message;
		/// <summary>
		/// The list shown by the form, holding only id and name columns. Each load replaces the
		/// object, so read it through Source instead of caching it.
		/// </summary>
		private DataTable cashProfileTable;
		private Permissions permissions;
		
		#endregion
	}
}
