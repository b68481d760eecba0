/*
 * Keeps a local DataTable of users for a list screen, holding only id, name and disabled flag. It
 * is loaded from the database with either the not-deleted rows (delete flag 0) or the deleted rows
 * (delete flag 1). Delete does not write to the database. It merges the user's current row into
 * mainDataSet and sets its delete flag, which leaves a pending change there. UpdateSource then
 * reads the pending changes of the SAUSER table in ModificationManager's data set and copies them
 * into the local list. The show, delete and permission views are all this one object, returned
 * through explicit interface properties.
 */
using System;
using System.Data;

using QuaneRen.Globals;
using QuaneRen.MP2003.Globals.UserPermission;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class SaUserFormSaUserChildDomain : 
		ChildBaseDamain, 
		ISaUserFormDeleteSaUserDomain,
		ISaUserFormShowSaUserDomain,
		ISaUserFormSaUserDomain
	{
		private DBManager dbManager;
		private DataTable saUserTable;
		private string message;
		private Permissions permissions;

		public SaUserFormSaUserChildDomain(
				DBManager dbManager, 
				MainDataSet mainDataSet,
				ICurrentSAUserPermissionsDomain userPermissions)
			: base(mainDataSet)
		{	
			this.dbManager = dbManager;
			// Permissions are scoped to the SA_TOOLS object and are handed out unchanged through
			// IPermissions.
			this.permissions = new Permissions(userPermissions, PermissionObject.SA_TOOLS);
			// Starts as an empty table so that Source is never null before the first load; each
			// load method replaces this instance with a new one.
			this.saUserTable = new DataTable(this.SaUserTableName);
		}

		ISaUserFormShowSaUserDomain ISaUserFormSaUserDomain.IShow
		{
			get
			{
				return this;
			}
		}

		ISaUserFormDeleteSaUserDomain ISaUserFormSaUserDomain.IDelete
		{
			get
			{
				return this;
			}
		}

		IPermissions ISaUserFormSaUserDomain.IPermissions
		{
			get
			{
				return this.permissions;
			}
		}
		
		#region ISaUserFormShowSaUserDomain implementation
		void ISaUserFormShowSaUserDomain.LoadNotDeletedData()
		{
			Log.Write("LoadNotDeletedData()", Log.MessageType.Trace, this);

			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(2202));

				// Builds the query "SELECT id,name,disabled FROM user-table WHERE delflag = 0"
				// from the column-name constants, so only users that are not deleted are listed.
				string fields = string.Format("{0},{1},{2}", SaUserSaUserIdColumnName, SaUserSaUserNameColumnName, SaUserSaUserDisabledColumnName);
				string cond = string.Format("{0} = {1}", SaUserDelflagColumnName, "0");
				string command = string.Format("SELECT {0} FROM {1} WHERE {2}", fields, SaUserTableName, cond);

				// Replaces the reference, so a caller still holding the previous Source keeps the
				// old table.
				this.saUserTable = dbManager.GetDir(command);
				// Renames the table to the user table name whatever name GetDir gave it.
				this.saUserTable.TableName = this.SaUserTableName;
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				// Runs on success, on failure and on the early exits, so every UpdatingWasStarted
				// is followed by UpdatingWasFinished.
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}

		void ISaUserFormShowSaUserDomain.LoadDeletedData()
		{
			Log.Write("LoadDeletedData()", Log.MessageType.Trace, this);

			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(2202));

				string fields = string.Format("{0},{1},{2}", SaUserSaUserIdColumnName, SaUserSaUserNameColumnName, SaUserSaUserDisabledColumnName);
				// Same as LoadNotDeletedData except that it filters on delete flag 1, so the list
				// holds deleted users only.
				string cond = string.Format("{0} = {1}", SaUserDelflagColumnName, "1");
				string command = string.Format("SELECT {0} FROM {1} WHERE {2}", fields, SaUserTableName, cond);

				this.saUserTable = dbManager.GetDir(command);
				this.saUserTable.TableName = this.SaUserTableName;
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}

		/// <summary>
		/// Copies pending changes from the shared SAUSER table into the local list. Returns true
		/// only if at least one local row was added, changed or removed. Rows in any other state,
		/// such as Deleted, match no case and are skipped.
		/// </summary>
		bool ISaUserFormShowSaUserDomain.UpdateSource()
		{
			Log.Write("UpdateSource()", Log.MessageType.Trace, this);

			try
			{
				bool modificationsApplied = false;

				ModificationManager mm = ModificationManager.GetInstance();
				// GetChanges returns null when nothing is pending, so the next line treats null
				// and an empty table the same way.
				MainDataSet.SAUSERDataTable t = (MainDataSet.SAUSERDataTable)mm.DataSet.SAUSER.GetChanges();
				if (t == null || t.Rows.Count == 0)
				{
					return modificationsApplied;
				}

				foreach (MainDataSet.SAUSERRow row in t.Rows)
				{
					DataRow saUserRow;

					switch (row.RowState)
					{
						case DataRowState.Added:
							saUserRow = this.saUserTable.NewRow();
							saUserRow[SaUserSaUserIdColumnName] = row.SAUSERID;
							saUserRow[SaUserSaUserNameColumnName] = row.SAUSERNAME;
							saUserRow[SaUserSaUserDisabledColumnName] = row.SAUSERDISABLED;
							this.saUserTable.Rows.Add(saUserRow);
							modificationsApplied = true;
							break;
						case DataRowState.Modified:
							// Compares the delete flag before and after the edit. If both are 0,
							// the edit is an ordinary change and the name and disabled flag are
							// copied. Any other combination removes the row from the list. For
							// example, 0 to 1 (just deleted) removes the row, and so does 1 to 0
							// (restored), which drops the row from a list of deleted users.
							short deleted = (short)row[SaUserDelflagColumnName, DataRowVersion.Original];
							short delflag = row.DELFLAG;
							saUserRow = this.saUserTable.Rows.Find(row.SAUSERID);
							if (deleted == 0 && delflag == 0)
							{
								if (saUserRow != null)
								{
									saUserRow[SaUserSaUserNameColumnName] = row.SAUSERNAME;
									saUserRow[SaUserSaUserDisabledColumnName] = row.SAUSERDISABLED;
									modificationsApplied = true;
								}
							}
							else
							{
								if (saUserRow != null)
								{
									saUserRow.Delete();
									modificationsApplied = true;
								}
							}
							break;
					}
				}

				if (modificationsApplied)
				{
					// After AcceptChanges, rows marked with Delete() are physically removed and
					// the other edits stop counting as pending.
					this.saUserTable.AcceptChanges();
				}

				return modificationsApplied;
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}

		DataTable ISaUserFormShowSaUserDomain.Source
		{
			get
			{
				return this.saUserTable;
			}
		}

		string ISaUserFormShowSaUserDomain.SaUserIdColumnName
		{
			get
			{
				return SaUserSaUserIdColumnName;
			}
		}

		string ISaUserFormShowSaUserDomain.SaUserNameColumnName
		{
			get
			{
				return SaUserSaUserNameColumnName;
			}
		}

		string ISaUserFormShowSaUserDomain.SaaUserDisabledColumnName
		{
			get
			{
				return SaUserSaUserDisabledColumnName;
			}
		}
		#endregion

		#region ISaUserFormDeleteSaUserDomain implementation
		/// <summary>
		/// Fetches the user only if its delete flag is still 0; an unknown or already deleted id
		/// returns without doing anything. The row is merged into mainDataSet and then flagged
		/// there, so the deletion stays a pending change and is not written to the database here.
		/// </summary>
		void ISaUserFormDeleteSaUserDomain.Delete(int saUserId)
		{
			message = string.Format("Delete({0})", saUserId.ToString());
			Log.Write(message, Log.MessageType.Trace, this);

			DataTable t = null;
			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(2200));

				string cond = string.Format("{0} = {1} AND {2} = 0", SaUserSaUserIdColumnName, saUserId.ToString(), SaUserDelflagColumnName);
				t = dbManager.GetDir(this.SaUserTableName, cond, "", "", false);
				if (t.Rows.Count == 0)
				{
					return;
				}

				mainDataSet.Merge(t);
				// Merge has already copied the rows into mainDataSet, so clearing the temporary
				// table does not affect them.
				t.Clear();

				SendInfoEventToInterface(DomainResourceManager.GetString(2201));

				MainDataSet.SAUSERRow row = mainDataSet.SAUSER.FindBySAUSERID(saUserId);
				if (row != null)
				{
					row.DELFLAG = 1;
				}
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				if (t != null)
				{
					t.Clear();
				}
			}
		}
		#endregion

		#region ClearSource
		/// <summary>
		/// Empties the local list only; mainDataSet is left as it is.
		/// </summary>
		public override void ClearSource()
		{
			this.saUserTable.Clear();
		}

		/// <summary>
		/// Empties the shared SAUSER table, which also throws away the pending delete-flag changes.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.SAUSER.Clear();
		}
		#endregion
	}
}
