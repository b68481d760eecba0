/*
 * Serves the user-profile list form. It loads profiles with a given deletion flag into a private
 * table, counts the live users that still refer to a profile, and flags a profile and its
 * SAUSERPVG rows as deleted or restored in the shared main data set. It also folds pending
 * SAUSERPROFILE changes from the ModificationManager data set back into the loaded list, so the
 * list follows edits without a reload. One object implements the show, delete and restore
 * interfaces and returns itself from IShow, IDelete and IRestore. Delete and Restore change
 * DELFLAG only in the in-memory main data set; nothing in this class writes rows back to the
 * database.
 */
using System;
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class SaUserProfileFormSaUserProfileChildDomain : ChildBaseDamain
		, ISaUserProfileFormSaUserProfileDomain
		, ISaUserProfileFormShowSaUserProfileDomain
		, ISaUserProfileFormDeleteSaUserProfileDomain
		, ISaUserProfileFormRestoreSaUserProfileDomain
	{
		#region fields
		private DBManager dbManager;
		private string message;
		/// <summary>
		/// The form's current profile list. Each load empties it and replaces the field with a new
		/// table from GetDir, while UpdateSource edits it in place.
		/// </summary>
		private DataTable saUserProfileTable;
		/// <summary>
		/// Built for the profile permission object from the current user's permissions and exposed
		/// through IPermissions.
		/// </summary>
		private Permissions permissions;
		/// <summary>
		/// Supplies the current user's profile id for CurrentSaUserProfileId.
		/// </summary>
		private ICurrentSAUserDomain infoSaUserDomain;
		#endregion fields
		public SaUserProfileFormSaUserProfileChildDomain(DBManager dbManager
			, MainDataSet mainDataSet
			, ICurrentSAUserPermissionsDomain userPermissions
			, ICurrentSAUserDomain infoSaUserDomain
			):base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.permissions = new Permissions(userPermissions,Globals.UserPermission.PermissionObject.SaUserProfileObject);
			this.saUserProfileTable = new DataTable(SaUserProfileTableName);
			this.infoSaUserDomain = infoSaUserDomain;
		}

		#region ISaUserProfileFormSaUserProfileDomain methods
		/// <summary>
		/// Gets the number of not deleted users with the specified profile.
		/// </summary>
		/// <param name="saUserProfileId"></param>
		/// <returns></returns>
		int ISaUserProfileFormSaUserProfileDomain.GetNumberNotDeletedSaUserRecords(int saUserProfileId)
		{
			this.message = string.Format("GetNumberNotDeletedSaUserRecords({0})", saUserProfileId.ToString());
			QuaneRen.Globals.Log.Write(this.message, QuaneRen.Globals.Log.MessageType.MP2005Logic, this);
			try
			{
				// Example: saUserProfileId 7 builds a condition of the user's profile-id column
				// equal to 7 AND the user delflag column equal to 0, so deleted users are not
				// counted.
				string whereClause = string.Format("{0} = {1} AND {2} = 0"
					, SaUserSaUserProfileIdColumnName
					, saUserProfileId.ToString()
					, SaUserDelflagColumnName
					);
				string script = string.Format("SELECT COUNT(*) FROM {0} WHERE {1}"
					, SaUserTableName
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
		#endregion ISaUserProfileFormSaUserProfileDomain members

		#region ISaUserProfileFormSaUserProfileDomain properties
		IPermissions ISaUserProfileFormSaUserProfileDomain.IPermissions
		{
			get
			{
				return this.permissions;
			}
		}

		object ISaUserProfileFormSaUserProfileDomain.CurrentSaUserProfileId
		{
			get
			{
				// Asked for on every access rather than cached, so it follows whatever the
				// current-user domain reports at that moment.
				return this.infoSaUserDomain.GetProfileId();
			}
		}

		ISaUserProfileFormShowSaUserProfileDomain ISaUserProfileFormSaUserProfileDomain.IShow
		{
			get
			{
				return this;
			}
		}

		ISaUserProfileFormDeleteSaUserProfileDomain ISaUserProfileFormSaUserProfileDomain.IDelete
		{
			get
			{
				return this;
			}
		}

		ISaUserProfileFormRestoreSaUserProfileDomain ISaUserProfileFormSaUserProfileDomain.IRestore
		{
			get
			{
				return this;
			}
		}
		#endregion ISaUserProfileFormSaUserProfileDomain properties

		#region ISaUserProfileFormShowSaUserProfileDomain methods
		void ISaUserProfileFormShowSaUserProfileDomain.LoadNotDeletedData()
		{
			QuaneRen.Globals.Log.Write("LoadNotDeletedData()", QuaneRen.Globals.Log.MessageType.MP2005Logic, this);
			// Delflag 0 lists live profiles; LoadDeletedData passes 1 to list deleted ones.
			LoadSaUserProfileTable(0);
		}

		void ISaUserProfileFormShowSaUserProfileDomain.LoadDeletedData()
		{
			QuaneRen.Globals.Log.Write("LoadDeletedData()", QuaneRen.Globals.Log.MessageType.MP2005Logic, this);
			LoadSaUserProfileTable(1);
		}

		/// <summary>
		/// Shared loader for both show methods. It selects only the id and name columns of rows
		/// whose flag column equals delflag, sends started and finished events around the query,
		/// and replaces the list field with the result.
		/// </summary>
		void LoadSaUserProfileTable(int delflag)
		{
			message = string.Format("LoadSaUserProfileTable({0})", delflag.ToString());
			QuaneRen.Globals.Log.Write(this.message, QuaneRen.Globals.Log.MessageType.MP2005Logic, this);				
			try
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(DomainResourceManager.GetString("domain.loadingSaUserProfileForm"));
				string columns = string.Format("{0},{1}"
					, SaUserProfileSaUserProfileIdColumnName
					, SaUserProfileSaUserProfileNameColumnName
					);
				string whereClause = string.Format("{0} = {1}"
						, SaUserDelflagColumnName
						, delflag.ToString()
						);
				string script = string.Format("SELECT {0} FROM {1} WHERE {2}"
					, columns
					, SaUserProfileTableName
					, whereClause
					);
				// The old table is emptied before the field is swapped, so a table obtained
				// earlier from Source is left empty.
				this.saUserProfileTable.Clear();
				this.saUserProfileTable = this.dbManager.GetDir(script);
				this.saUserProfileTable.TableName = SaUserProfileTableName;
			}
			catch(Exception exc)
			{
				QuaneRen.Globals.Log.Write(exc, this);
				throw;
			}
			finally
			{
				// Sent in finally, so the interface gets the finished event even when the query
				// throws.
				this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}

		/// <summary>
		/// Applies pending profile changes from the ModificationManager data set to the loaded
		/// list. It returns true only if the list itself changed.
		/// </summary>
		bool ISaUserProfileFormShowSaUserProfileDomain.UpdateSource()
		{
			QuaneRen.Globals.Log.Write("UpdateSource()", QuaneRen.Globals.Log.MessageType.MP2005Logic, this);
			try
			{
				bool someRecordsUpdated = false;
				// GetChanges returns only added, modified and deleted rows, or null when there are
				// none. Both null and an empty result end the method with false.
				MainDataSet.SAUSERPROFILEDataTable changesDataTable =
					(MainDataSet.SAUSERPROFILEDataTable)ModificationManager.
					GetInstance().DataSet.SAUSERPROFILE.GetChanges();
				if ( changesDataTable == null || changesDataTable.Rows.Count == 0)
				{
					return someRecordsUpdated;
				}
				// Rows in the Deleted state match no case and are left alone; a profile leaves the
				// list when its DELFLAG changes instead.
				foreach (MainDataSet.SAUSERPROFILERow modifiedRow in changesDataTable.Rows)
				{
					DataRowState rowState = modifiedRow.RowState;
					switch (rowState)
					{
						// An added profile is appended to the list with its id and name.
						case DataRowState.Added:
							DataRow newRow = this.saUserProfileTable.NewRow();
							newRow[SaUserProfileSaUserProfileIdColumnName] = modifiedRow.SAUSERPROFILEID;
							newRow[SaUserProfileSaUserProfileNameColumnName] = modifiedRow.SAUSERPROFILENAME;
							this.saUserProfileTable.Rows.Add(newRow);
							someRecordsUpdated = true;
							break;
						case DataRowState.Modified:
							// The flag is read from the Original row version, so a 0-to-1 or
							// 1-to-0 flip can be told apart from an edit that leaves the flag
							// alone.
							short oldDelflag = (short)modifiedRow[SaUserProfileDelflagColumnName, DataRowVersion.Original];
							short newDelflag = modifiedRow.DELFLAG;
							// Rows.Find looks the row up by the loaded table's primary key. A
							// profile not in the list yields null and is skipped.
							DataRow oldRow = this.saUserProfileTable.Rows.Find(modifiedRow.SAUSERPROFILEID);
							// Flag 0 before and after means a plain edit, and the name is copied
							// over. Any other pair (0 to 1, 1 to 0, or 1 to 1) deletes the row
							// from the list.
							if (oldDelflag == 0 && newDelflag == 0)
							{
								if (oldRow != null)
								{
									oldRow[SaUserProfileSaUserProfileIdColumnName] = modifiedRow.SAUSERPROFILEID;
									oldRow[SaUserProfileSaUserProfileNameColumnName] = modifiedRow.SAUSERPROFILENAME;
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
					// AcceptChanges commits the added, edited and deleted rows. The deleted ones
					// then vanish from Rows, and the list reports no pending changes.
					this.saUserProfileTable.AcceptChanges();
				}
				return someRecordsUpdated;
			}
			catch (Exception exc)
			{
				QuaneRen.Globals.Log.Write(exc, this);
				throw;
			}
		}

		DataTable ISaUserProfileFormShowSaUserProfileDomain.Source
		{
			get
			{
				return this.saUserProfileTable;
			}
		}

		string ISaUserProfileFormShowSaUserProfileDomain.SaUserProfileIdColumnName
		{
			get
			{
				return SaUserProfileSaUserProfileIdColumnName;
			}
		}

		string ISaUserProfileFormShowSaUserProfileDomain.SaUserProfileNameColumnName
		{
			get
			{
				return SaUserProfileSaUserProfileNameColumnName;
			}
		}
		#endregion ISaUserProfileFormShowSaUserProfileDomain methods
        
		#region ISaUserProfileFormDeleteSaUserProfileDomain methods
		/// <summary>
		/// Marks a profile and each of its SAUSERPVG rows as deleted. It first merges the current
		/// database rows into the main data set, then sets DELFLAG to 1 there. If the database has
		/// no row with this id, the method returns before anything is merged.
		/// </summary>
		void ISaUserProfileFormDeleteSaUserProfileDomain.Delete(int saUserProfileId)
		{
			message = string.Format("Delete({0})", saUserProfileId.ToString());
			QuaneRen.Globals.Log.Write(this.message, QuaneRen.Globals.Log.MessageType.MP2005Logic, this);
			// One local variable holds each fetched table in turn, so the finally block clears
			// whichever was fetched last. It is separate from the list field of the same name.
			DataTable saUserProfileTable = null;
			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString("domain.deletingSaUserProfileRecord"));
				string whereClause = string.Format("{0} = {1}"
					, SaUserProfileSaUserProfileIdColumnName
					, saUserProfileId.ToString()
					);
				saUserProfileTable = dbManager.GetDir(SaUserProfileTableName, whereClause, "", "", false);
				if (saUserProfileTable.Rows.Count == 0)
				{
					return;
				}
				// Merging places the fetched row in the main data set, so FindBySAUSERPROFILEID
				// can find it and the flag change lands on the shared SAUSERPROFILE table.
				this.mainDataSet.Merge(saUserProfileTable);
				saUserProfileTable.Clear();
				this.SendInfoEventToInterface(DomainResourceManager.GetString("domain.deletedSaUserProfileRecord"));
				MainDataSet.SAUSERPROFILERow saUserProfileRow = this.mainDataSet.SAUSERPROFILE.FindBySAUSERPROFILEID(saUserProfileId);
				if (saUserProfileRow != null)
				{
					saUserProfileRow.DELFLAG = 1;
				}
				//deleting the concerned SAUSERPVG data table rows
				whereClause = string.Format("{0} = {1}"
					, SaUserPvgSaUserProfileIdColumnName
					, saUserProfileId.ToString()
					);
				saUserProfileTable = dbManager.GetDir(SaUserPvgTableName, whereClause, "", "", false);
				this.mainDataSet.Merge(saUserProfileTable);
				saUserProfileTable.Clear();
				// Walks every SAUSERPVG row in the main data set, not only the freshly merged
				// ones, and flags just those belonging to this profile.
				foreach (MainDataSet.SAUSERPVGRow saUserPvgRow in mainDataSet.SAUSERPVG)
				{
					if (saUserPvgRow.SAUSERPROFILEID != saUserProfileId) continue;
					saUserPvgRow.DELFLAG = 1;
				}
			}
			catch (Exception exc)
			{
				// On any failure both shared tables are emptied before the exception is rethrown.
				// This drops the merged rows and any flags already set.
				this.mainDataSet.SAUSERPROFILE.Clear();
				this.mainDataSet.SAUSERPVG.Clear();
				QuaneRen.Globals.Log.Write(exc, this);
				throw;
			}
			finally
			{
				if (saUserProfileTable != null)
				{
					saUserProfileTable.Clear();
				}
			}
		}
		#endregion ISaUserProfileFormDeleteSaUserProfileDomain members

		#region ISaUserProfileFormRestoreSaUserProfileDomain methods
		/// <summary>
		/// Mirrors Delete but sets DELFLAG back to 0 on the profile and its SAUSERPVG rows. The
		/// profile lookup does not filter by flag, so restoring a live profile just writes 0 again.
		/// </summary>
		void ISaUserProfileFormRestoreSaUserProfileDomain.Restore(int saUserProfileId)
		{
			message = string.Format("Restore({0})", saUserProfileId.ToString());
			QuaneRen.Globals.Log.Write(this.message, QuaneRen.Globals.Log.MessageType.MP2005Logic, this);
			DataTable saUserProfileTable = null;
			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString("domain.deletingSaUserProfileRecord"));
				string whereClause = string.Format("{0} = {1}"
					, SaUserProfileSaUserProfileIdColumnName
					, saUserProfileId.ToString()
					);
				saUserProfileTable = dbManager.GetDir(SaUserProfileTableName, whereClause, "", "", false);
				if (saUserProfileTable.Rows.Count == 0)
				{
					return;
				}
				this.mainDataSet.Merge(saUserProfileTable);
				saUserProfileTable.Clear();
				this.SendInfoEventToInterface(DomainResourceManager.GetString("domain.restoredSaUserProfileRecord"));
				MainDataSet.SAUSERPROFILERow saUserProfileRow = this.mainDataSet.SAUSERPROFILE.FindBySAUSERPROFILEID(saUserProfileId);
				if (saUserProfileRow != null)
				{
					saUserProfileRow.DELFLAG = 0;
				}
				//restoring the concerned SaUserPvg data table rows
				whereClause = string.Format("{0} = {1}"
					, SaUserPvgSaUserProfileIdColumnName
					, saUserProfileId.ToString()
					);
				saUserProfileTable = dbManager.GetDir(SaUserPvgTableName, whereClause, "", "", false);
				this.mainDataSet.Merge(saUserProfileTable);
				saUserProfileTable.Clear();
				foreach (MainDataSet.SAUSERPVGRow saUserPvgRow in mainDataSet.SAUSERPVG)
				{
					if (saUserPvgRow.SAUSERPROFILEID != saUserProfileId) continue;
					saUserPvgRow.DELFLAG = 0;
				}
			}
			catch (Exception exc)
			{
				this.mainDataSet.SAUSERPROFILE.Clear();
				this.mainDataSet.SAUSERPVG.Clear();
				QuaneRen.Globals.Log.Write(exc, this);
				throw;
			}
			finally
			{
				if (saUserProfileTable != null)
				{
					saUserProfileTable.Clear();
				}
			}
		}
		#endregion ISaUserProfileFormDeleteSaUserProfileDomain members

		#region override methods
		/// <summary>
		/// Empties the loaded list but keeps the same table object.
		/// </summary>
		public override void ClearSource()
		{
			this.saUserProfileTable.Clear();
		}

		/// <summary>
		/// Discards the shared tables that Delete and Restore fill, including any unsaved flag
		/// changes made there.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.SAUSERPROFILE.Clear();
			this.mainDataSet.SAUSERPVG.Clear();
		}
		#endregion override methods
	} //QuaneRen.MP2003.SAManager.Domain.SaUserProfileFormSaUserProfileChildDomain
} //end of namespace QuaneRen.MP2003.SAManager.Domain
