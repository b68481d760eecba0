/*
 * Backs the tare list form. It counts tare records and loads them by deleted flag and name prefix
 * into a private two-column table. It also marks records deleted or restored in the shared main
 * data set, and brings the shown list up to date from pending changes without reloading. Delete
 * and Restore first pull the single database row into the main data set and then flip its DELFLAG
 * there, so the change stays pending in that data set. UpdateSource later reads pending TARE
 * changes and mirrors them into the shown table, and each sub-domain property hands back this same
 * object.
 */
using System;
using System.Data;
using System.Windows.Forms;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals.UserPermission;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class TareFormTareChildDomain :
		ChildBaseDamain,
		ITareFormTareDomain,
			ITareFormRestoreTareDomain,
			ITareFormDeleteTareDomain,
			ITareFormShowTareDomain
	{
		private DBManager dbManager;
		private DataTable tareTable;
		/// <summary>
		/// Built for the TARE permission object from the current user's permissions and exposed
		/// unchanged through IPermissions.
		/// </summary>
		private Permissions permissions;

		public TareFormTareChildDomain(DBManager dbManager, MainDataSet mainDataSet, ICurrentSAUserPermissionsDomain userPermissions) : base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.permissions = new Permissions(userPermissions, PermissionObject.TARE);
			this.tareTable = new DataTable(this.TareTableName);
		}

		#region ITareFormTareDomain

		int ITareFormTareDomain.GetQuantityNotDeletedPackRecords(int tareId)
		{
			string messageLogString = string.Format("GetNumberNotDeletedPackRecords({0})", tareId.ToString());

			Log.Write(
				messageLogString,
				Log.MessageType.Debug,
				this);

			try
			{
				// Reuses the tare id and deleted-flag column names against the pack table,
				// counting only pack rows with flag 0 that point at this tare; for example, tare 7
				// gives WHERE id = 7 AND flag = 0.
				string filterExpression = string.Format("{0} = {1} AND {2} = 0",
					this.TareTareIdColumnName,
					tareId.ToString(),
					this.TareDelflagColumnName);

				string commandText = string.Format("SELECT COUNT(*) FROM {0} WHERE {1}",
					this.PackTableName, filterExpression);

				return Convert.ToInt32(dbManager.GetScalar(commandText));
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}

		int ITareFormTareDomain.GetQuantityTareRecords(bool loadDeletedRecords, string nameChars)
		{
			string messageLogString = string.Format("GetQuantityTareRecords({0},{1})",
				loadDeletedRecords.ToString(),
				nameChars);

			Log.Write(
				messageLogString,
				Log.MessageType.Debug,
				this);

			try
			{
				// Input that is blank after trimming drops the name condition; quotes are doubled
				// so a name such as O'B reaches SQL as O''B.
				nameChars = nameChars.Trim();
				nameChars = nameChars.Replace("'", "''");

				int deletedCode = loadDeletedRecords ? 1 : 0;

				string filterExpression;

				if (nameChars.Length == 0)
				{
					filterExpression = string.Format("{0} = {1}",
						this.TareDelflagColumnName,
						deletedCode.ToString());
				}
				else
				{
					filterExpression = string.Format("{0} = {1} AND {2} LIKE '{3}%'",
						this.TareDelflagColumnName,
						deletedCode.ToString(),
						this.TareTareNameColumnName,
						nameChars);
				}

				string commandText = string.Format("SELECT COUNT(*) FROM {0} WHERE {1}",
					this.TareTableName, filterExpression);

				return Convert.ToInt32(dbManager.GetScalar(commandText));
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}

		IPermissions ITareFormTareDomain.IPermissions
		{
			get
			{
				return this.permissions;
			}
		}

		ITareFormShowTareDomain ITareFormTareDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		ITareFormDeleteTareDomain ITareFormTareDomain.IDeleteDomain
		{
			get
			{
				return this;
			}
		}

		ITareFormRestoreTareDomain ITareFormTareDomain.IRestoreDoamin
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region ITareFormShowTareDomain

		int ITareFormShowTareDomain.LoadData(int quantity, bool showDeletedRecords, string nameChars)
		{
			string messageLogString = string.Format("LoadData({0},{1},{2})",
				quantity.ToString(),
				showDeletedRecords.ToString(),
				nameChars);

			Log.Write(
				messageLogString,
				Log.MessageType.Debug,
				this);

			try
			{
				this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(DomainResourceManager.GetString("SR_MSG_TAREFORM_DOMAIN_LOADING_TARE_RECORDS"));

				nameChars = nameChars.Trim();
				nameChars = nameChars.Replace("'", "''");

				// Only id and name are selected, so the shown table has just these two columns,
				// and UpdateSource fills exactly these.
				string columnNames = string.Format("{0},{1}",
					this.TareTareIdColumnName, this.TareTareNameColumnName);

				int deletedCode = showDeletedRecords ? 1 : 0;

				string filterExpression;

				if (nameChars.Length == 0)
				{
					filterExpression = string.Format("{0} = {1}",
						this.TareDelflagColumnName,
						deletedCode.ToString());
				}
				else
				{
					filterExpression = string.Format("{0} = {1} AND {2} LIKE '{3}%'",
						this.TareDelflagColumnName,
						deletedCode.ToString(),
						this.TareTareNameColumnName,
						nameChars);
				}

				// quantity is handed to GetDir together with the query rather than written into
				// the SQL text.
				string commandText = string.Format("SELECT {1} FROM {2} WHERE {3}",
					quantity.ToString(),
					columnNames,
					this.TareTableName,
					filterExpression);

				// The field now points at whatever GetDir returned, and Source returns this table
				// from here on.
				this.tareTable = dbManager.GetDir(commandText, quantity);
				this.tareTable.TableName = this.TareTableName;

				return this.tareTable.Rows.Count;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasFinished);
			}
		}

		bool ITareFormShowTareDomain.UpdateSource()
		{
			Log.Write("UpdateSource()", Log.MessageType.Debug, this);
			try
			{
				// Becomes true only when the shown table actually gains, updates or loses a row,
				// so the result reports whether that table was touched.
				bool statusWasChanged = false;

				// Pending changes come from the data set held by ModificationManager's instance,
				// not from this object's mainDataSet field; GetChanges returns null when there are
				// none, hence the null check.
				MainDataSet.TAREDataTable changesTareTable = (MainDataSet.TAREDataTable)ModificationManager.GetInstance().DataSet.TARE.GetChanges();

				if ((changesTareTable == null) || (changesTareTable.Rows.Count == 0))
				{
					return statusWasChanged;
				}

				DataRow sourceRow;

				DataRowState rowState;
				short oldDelFlag;
				short newDelFlag;

				foreach (MainDataSet.TARERow tareRow in changesTareTable.Rows)
				{
					rowState = tareRow.RowState;

					switch (rowState)
					{
						// A new record is appended with only id and name, matching the two columns
						// LoadData selects.
						case DataRowState.Added:

							sourceRow = this.tareTable.NewRow();
							sourceRow[this.TareTareIdColumnName] = tareRow.TAREID;
							sourceRow[this.TareTareNameColumnName] = tareRow.TARENAME;
							this.tareTable.Rows.Add(sourceRow);
							statusWasChanged = true;

							break;
						case DataRowState.Modified:

							// Compares the flag as first loaded with the current one: only 0 to 0
							// counts as an edit that refreshes the shown name, and every other
							// transition removes the row from the shown list.
							oldDelFlag = (short)tareRow[this.TareDelflagColumnName, DataRowVersion.Original];
							newDelFlag = tareRow.DELFLAG;
							// Looks the row up by its TAREID; a record not in the current list
							// yields null and is then skipped in both branches.
							sourceRow =	this.tareTable.Rows.Find(tareRow.TAREID);

							if ((oldDelFlag == 0) && (newDelFlag == 0))
							{ // 0 -> 0
								if (sourceRow != null)
								{
									sourceRow[this.TareTareIdColumnName] = tareRow.TAREID;
									sourceRow[this.TareTareNameColumnName] = tareRow.TARENAME;
									statusWasChanged = true;
								}
							}
							else if (sourceRow != null)
							{ // 0->1, 1->1, 1->0
								sourceRow.Delete();
								statusWasChanged = true;
							}

							break;
						default:
							break;
					}
				}

				if (statusWasChanged)
				{
					// AcceptChanges commits the additions and edits and physically removes the
					// Deleted rows, so the shown table carries no pending state.
					this.tareTable.AcceptChanges();
				}

				return statusWasChanged;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		DataTable ITareFormShowTareDomain.Source
		{
			get
			{
				return this.tareTable;
			}
		}

		string ITareFormShowTareDomain.TareIdColumnName
		{
			get
			{
				return this.TareTareIdColumnName;
			}
		}

		string ITareFormShowTareDomain.TareNameColumnName
		{
			get
			{
				return this.TareTareNameColumnName;
			}
		}

		#endregion

		#region ITareFormDeleteTareDomain

		void ITareFormDeleteTareDomain.Delete(int tareId)
		{
			string messageLogString = string.Format("Delete({0})", tareId.ToString());

			Log.Write(
				messageLogString,
				Log.MessageType.Debug,
				this);

			DataTable dataTable = null;

			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString("SR_MSG_TAREFORM_DOMAIN_DELETING_TARE_RECORD"));

				// Fetches the row only if it is currently live, so a missing or already deleted
				// tare returns early with nothing changed; the finally block clears the fetched
				// table on every path, including that early return.
				string filterExpression = string.Format("{0} = {1} AND {2} = 0",
					this.TareTareIdColumnName,
					tareId.ToString(),
					this.TareDelflagColumnName);

				dataTable = this.dbManager.GetDir(
					this.TareTableName,
					filterExpression,
					string.Empty, string.Empty,
					false);

				if (dataTable.Rows.Count == 0)
				{
					return;
				}

				// Merging first puts the row into the main data set so FindByTAREID can locate it;
				// setting DELFLAG then leaves a pending modification there, and this method itself
				// issues no update to the database.
				this.mainDataSet.Merge(dataTable);
				dataTable.Clear();

				this.SendInfoEventToInterface(DomainResourceManager.GetString("SR_MSG_TAREFORM_DOMAIN_DELETED_TARE_RECORD"));

				MainDataSet.TARERow tareRow = this.mainDataSet.TARE.FindByTAREID(tareId);

				if (tareRow != null)
				{
					tareRow.DELFLAG = 1;
				}
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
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

		#region ITareFormRestoreTareDomain

		void ITareFormRestoreTareDomain.Restore(int tareId)
		{
			string messageLogString = string.Format("Restore({0})", tareId.ToString());

			Log.Write(
				messageLogString,
				Log.MessageType.Debug,
				this);

			DataTable dataTable = null;

			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString("SR_MSG_TAREFORM_DOMAIN_DELETING_TARE_RECORD"));

				// Same pattern as Delete: only a row whose flag is 1 is fetched, and its flag is
				// set back to 0.
				string filterExpression = string.Format("{0} = {1} AND {2} = 1",
					this.TareTareIdColumnName,
					tareId.ToString(),
					this.TareDelflagColumnName);

				dataTable = this.dbManager.GetDir(
					this.TareTableName,
					filterExpression,
					string.Empty, string.Empty,
					false);

				if (dataTable.Rows.Count == 0)
				{
					return;
				}

				this.mainDataSet.Merge(dataTable);
				dataTable.Clear();

				this.SendInfoEventToInterface(DomainResourceManager.GetString("SR_MSG_TAREFORM_DOMAIN_RESTORED_TARE_RECORD"));

				MainDataSet.TARERow tareRow = this.mainDataSet.TARE.FindByTAREID(tareId);

				if (tareRow != null)
				{
					tareRow.DELFLAG = 0;
				}
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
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

		#region ChildBaseDamain members

		public override void ClearSource()
		{
			this.tareTable.Clear();
		}

		/// <summary>
		/// Empties the main data set's TARE table, which Delete and Restore fill through Merge.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.TARE.Clear();
		}
		#endregion
	}
}
