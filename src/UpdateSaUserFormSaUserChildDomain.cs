/*
 * Serves a user edit form. It looks up users in the database by name or by password, returning
 * SaUserInfo values. It loads one user into mainDataSet and caches it in saUserInfo, and stages
 * Add, Modify and Restore as changes to mainDataSet.SAUSER without writing to the database. Modify
 * and Restore need the row to have been loaded first. Add fetches its own id from dbManager. On
 * failure, Add rolls back every pending change in mainDataSet. Password values are shown as *** in
 * trace messages.
 */
using System;
using System.Data;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdateSaUserFormSaUserChildDomain : 
			ChildBaseDamain, 
			IUpdateSaUserFormRestoreSaUserDomain,
			IUpdateSaUserFormModifySaUserDomain,
			IUpdateSaUserFormAddSaUserDomain,
			IUpdateSaUserFormShowSaUserDomain,
			IUpdateSaUserFormSaUserDomain
	{
		#region fields

		private DBManager dbManager;
		private string message;
		private SaUserInfo saUserInfo;

		#endregion

		#region constructor

		public UpdateSaUserFormSaUserChildDomain(DBManager dbManager, MainDataSet mainDataSet)
			: base(mainDataSet)
		{
			this.dbManager = dbManager;
			// RecordWasFound stays false until LoadRecordIntoDataSet finds a row.
			this.saUserInfo.RecordWasFound = false;
		}

		#endregion

		#region IUpdateSaUserFormSaUserDomain implementation

		/// <summary>
		/// Doubles single quotes so the name fits inside the quoted SQL literal, for example O'Neil
		/// becomes 'O''Neil'.
		/// </summary>
		SaUserInfo IUpdateSaUserFormSaUserDomain.GetSaUserInfoBySaUserName(string saUserName)
		{
			message = string.Format("GetSaUserInfoBySaUserName({0})", saUserName);
			Log.Write(message, Log.MessageType.Trace, this);

			saUserName = saUserName.Replace("'", "''");
			string cond = string.Format("{0} = '{1}'", SaUserSaUserNameColumnName, saUserName);

			return GetSaUserInfo(cond);
		}

		/// <summary>
		/// Matches the password column against the given text after doubling its quotes. It returns
		/// the first user with that password, and the trace message masks the value.
		/// </summary>
		SaUserInfo IUpdateSaUserFormSaUserDomain.GetSaUserInfoBySaUserPassword(string saUserPassword)
		{
			message = "GetSaUserInfoBySaUserPassword(***)";
			Log.Write(message, Log.MessageType.Trace, this);

			saUserPassword = saUserPassword.Replace("'", "''");
			string cond = string.Format("{0} = '{1}'", SaUserSaUserPasswordColumnName, saUserPassword);

			return GetSaUserInfo(cond);
		}

		IUpdateSaUserFormShowSaUserDomain IUpdateSaUserFormSaUserDomain.IShow
		{
			get
			{
				return this;
			}
		}

		IUpdateSaUserFormAddSaUserDomain IUpdateSaUserFormSaUserDomain.IAdd
		{
			get
			{
				return this;
			}
		}

		IUpdateSaUserFormModifySaUserDomain IUpdateSaUserFormSaUserDomain.IModify
		{
			get
			{
				return this;
			}
		}

		IUpdateSaUserFormRestoreSaUserDomain IUpdateSaUserFormSaUserDomain.IRestore
		{
			get
			{
				return this;
			}
		}
		#endregion

		#region IUpdateSaUserFormShowSaUserDomain implementation

		/// <summary>
		/// Merges the user row into mainDataSet and caches it in saUserInfo, turning flags equal to
		/// 1 into true. If no row is found, nothing is changed, so a RecordWasFound left from an
		/// earlier load stays as it was.
		/// </summary>
		void IUpdateSaUserFormShowSaUserDomain.LoadRecordIntoDataSet(int saUserId)
		{
			message = string.Format("LoadRecordIntoDataSet({0})", saUserId.ToString());
			Log.Write(message, Log.MessageType.Trace, this);

			DataTable t = null;
			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(2253));

				string cond = string.Format("{0} = {1}", SaUserSaUserIdColumnName, saUserId.ToString());

				t = dbManager.GetDir(SaUserTableName, cond, "", "", false);
				if (t != null && t.Rows.Count != 0)
				{
					mainDataSet.Merge(t);

					// The lookup runs in mainDataSet after the merge, so it returns the merged
					// copy.
					MainDataSet.SAUSERRow row = mainDataSet.SAUSER.FindBySAUSERID(saUserId);
					this.saUserInfo.RecordWasFound = true;
					this.saUserInfo.SaUserDisabled = (row.SAUSERDISABLED == 1);
					this.saUserInfo.SaUserId = row.SAUSERID;
					this.saUserInfo.SaUserName = row.SAUSERNAME;
					this.saUserInfo.SaUserPass = row.SAUSERPASSWORD;
					this.saUserInfo.SaUserProfileId = row.SAUSERPROFILEID;
					this.saUserInfo.UserSareaControl = (row.USERSAREACONTROL == 1);
					this.saUserInfo.Delflag = (row.DELFLAG == 1);
				}
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
				if (t != null)
				{
					// The rows now live in mainDataSet, so the temporary table is emptied.
					t.Clear();
				}
			}
		}

		SaUserInfo IUpdateSaUserFormShowSaUserDomain.Source
		{
			get
			{
				return this.saUserInfo;
			}
		}
		#endregion

		#region IUpdateSaUserFormAddSaUserDomain implementation

		/// <summary>
		/// Takes the new id from dbManager and stages the row in the Added state with update number
		/// 0 and delete flag 0.
		/// </summary>
		void IUpdateSaUserFormAddSaUserDomain.Add(int saUserProfileId, string saUserName, string saUserPassword, bool saUserDisabled, bool userSareaControl)
		{
			message = string.Format("Add({0},{1},{2},{3})", saUserProfileId.ToString(), saUserName, "***", saUserDisabled.ToString());
			Log.Write(message, Log.MessageType.Trace, this);

			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString(2252));

				int saUserId = dbManager.GetLatestPrimatyKey(SaUserTableName, SaUserSaUserIdColumnName);

				MainDataSet.SAUSERRow newRow = mainDataSet.SAUSER.NewSAUSERRow();
				newRow.SAUSERID = saUserId;
				newRow.SAUSERPROFILEID = saUserProfileId;
				newRow.SAUSERNAME = saUserName;
				newRow.SAUSERPASSWORD = saUserPassword;
				newRow.USERSAREACONTROL = (short)(userSareaControl ? 1 : 0);
				newRow.SAUSERDISABLED = (short)(saUserDisabled ? 1 : 0);
				newRow.UPDATENUM = 0;
				newRow.DELFLAG = 0;
				mainDataSet.SAUSER.AddSAUSERRow(newRow);
			}
			catch (Exception e)
			{
				// RejectChanges on the whole data set undoes every pending change in all of its
				// tables, not just this row.
				this.mainDataSet.RejectChanges();
				Log.Write(e, this);
				throw;
			}
		}
		#endregion

		#region IUpdateSaUserFormModifySaUserDomain implementation

		/// <summary>
		/// Changes the editable fields, including the password, but leaves the delete flag alone.
		/// An id that is not in mainDataSet is ignored.
		/// </summary>
		void IUpdateSaUserFormModifySaUserDomain.Modify(int saUserId, int saUserProfileId, string saUserName, string saUserPassword, bool saUserDisabled, bool userSareaControl)
		{
			message = string.Format("Modify({0},{1},{2},{3},{4})", saUserId.ToString(), saUserProfileId.ToString(), saUserName, "***", saUserDisabled.ToString());
			Log.Write(message, Log.MessageType.Trace, this);

			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString(2251));
								
				MainDataSet.SAUSERRow row = mainDataSet.SAUSER.FindBySAUSERID(saUserId);
				if (row != null)
				{
					row.SAUSERPROFILEID = saUserProfileId;
					row.SAUSERNAME = saUserName;
					row.SAUSERPASSWORD = saUserPassword;
					row.SAUSERDISABLED = (short)(saUserDisabled ? 1 : 0);
					row.USERSAREACONTROL = (short)(userSareaControl ? 1 : 0);
				}
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}
		#endregion

		#region RestoreSaUserDomain implementation

		/// <summary>
		/// Same as Modify but also sets the delete flag to 0, which undeletes the user.
		/// </summary>
		void IUpdateSaUserFormRestoreSaUserDomain.Restore(int saUserId, int saUserProfileId, string saUserName, string saUserPassword, bool saUserDisabled, bool userSareaControl)
		{
			message = string.Format("Restore({0},{1},{2},{3},{4})", saUserId.ToString(), saUserProfileId.ToString(), saUserName, "***", saUserDisabled.ToString());
			Log.Write(message, Log.MessageType.Trace, this);

			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString(2250));

				MainDataSet.SAUSERRow row = mainDataSet.SAUSER.FindBySAUSERID(saUserId);
				if (row != null)
				{
					row.SAUSERPROFILEID = saUserProfileId;
					row.SAUSERNAME = saUserName;
					row.SAUSERPASSWORD = saUserPassword;
					row.SAUSERDISABLED = (short)(saUserDisabled ? 1 : 0);
					row.USERSAREACONTROL = (short)(userSareaControl ? 1 : 0);
					row.DELFLAG = 0;
				}
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}

		/// <summary>
		/// Resets only the found flag; the other saUserInfo fields keep the previous values.
		/// </summary>
		public override void ClearSource()
		{
			this.saUserInfo.RecordWasFound = false;
		}

		#endregion

		#region ClearUsedMainDataSetTables

		/// <summary>
		/// Empties the shared SAUSER table, throwing away any staged user changes.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.SAUSER.Clear();
		}

		#endregion

		#region private helpers

		/// <summary>
		/// Fills a local value that hides the field, so the cached saUserInfo is left untouched.
		/// The condition is kept out of the trace message because, for password lookups, it holds
		/// the password text. Only the first row is read, and UserSareaControl is not set here, so
		/// it stays false. A database null fails the exact-type casts. The table is cleared in
		/// finally even when an exception propagates.
		/// </summary>
		private SaUserInfo GetSaUserInfo(string condition)
		{
			message = "GetSaUserInfo()";
			Log.Write(message, Log.MessageType.Trace, this);

			DataTable dataTable = null;
			SaUserInfo saUserInfo = default(SaUserInfo);

			try
			{
				dataTable = dbManager.GetDir(SaUserTableName, condition, "", "", false);
				if (dataTable == null || dataTable.Rows.Count == 0 || dataTable.Rows[0] == null)
				{
					saUserInfo.RecordWasFound = false;
				}
				else
				{
					DataRow row = dataTable.Rows[0];
					saUserInfo.RecordWasFound = true;
					saUserInfo.Delflag = ((short)row[SaUserDelflagColumnName]) == 1;
					saUserInfo.SaUserDisabled = ((short)row[SaUserSaUserDisabledColumnName]) == 1;
					saUserInfo.SaUserId = (int)row[SaUserSaUserIdColumnName];
					saUserInfo.SaUserName = (string)row[SaUserSaUserNameColumnName];
					saUserInfo.SaUserPass = (string)row[SaUserSaUserPasswordColumnName];
					saUserInfo.SaUserProfileId = (int)row[SaUserSaUserProfileIdColumnName];
				}

				return saUserInfo;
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
