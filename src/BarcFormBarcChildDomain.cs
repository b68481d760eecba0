/*
 * Shows, deletes and restores barc records: LoadData fills a private DataTable with id, name and
 * mask of the rows whose delete flag is 0 or 1, and Source hands that table out. Delete and
 * Restore load one row into the shared mainDataSet and flip its flag there. UpdateSource later
 * copies pending BARC changes of ModificationManager's data set into the loaded list. IShow,
 * IDelete and IRestore return this same object, so all of them share barcTable.
 */
using System;
using System.Data;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class BarcFormBarcChildDomain :
		ChildBaseDamain,
		IBarcFormBarcDomain,
			IBarcFormShowBarcDomain,
			IBarcFormDeleteBarcDomain,
			IBarcFormRestoreBarcDomain
	{
		private DBManager dbManager;
		/// <summary>
		/// Replaced by a new instance on every load, so a caller holding Source from an earlier
		/// load keeps the old rows; read Source again after loading.
		/// </summary>
		private DataTable barcTable;
		private Permissions permissions;

		public BarcFormBarcChildDomain(DBManager dbManager, MainDataSet mainDataSet, ICurrentSAUserPermissionsDomain userPermissions) : base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.permissions = new Permissions(userPermissions, QuaneRen.MP2003.Globals.UserPermission.PermissionObject.SA_Nomenclature);
			this.barcTable = new DataTable(this.BarcTableName);
		}

		#region IBarcFormBarcDomain

		/// <summary>
		/// Counts the pack rows that point at barcId and have delete flag 0, e.g. barcId 7 gives
		/// SELECT COUNT(*) FROM the pack table WHERE its barc id column = 7 AND its delete flag =
		/// 0. PostgreSQL returns COUNT as a 64-bit value, hence Convert.ToInt32 rather than a cast.
		/// </summary>
		int IBarcFormBarcDomain.GetNumberNotDeletedPackRecords(int barcId)
		{
			string messageLogString = string.Format("GetNumberNotDeletedPackRecords({0})", barcId.ToString());

			Log.Write(
				messageLogString,
				Log.MessageType.Debug,
				this);

			try
			{
				string filterExpression = string.Format("{0} = {1} AND {2} = 0",
					this.PackBarcIdColumnName,
					barcId.ToString(),
					this.PackDelflagColumnName);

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

		IPermissions IBarcFormBarcDomain.IPermissions
		{
			get
			{
				return this.permissions;
			}
		}

		IBarcFormShowBarcDomain IBarcFormBarcDomain.IShow
		{
			get
			{
				return this;
			}
		}

		IBarcFormDeleteBarcDomain IBarcFormBarcDomain.IDelete
		{
			get
			{
				return this;
			}
		}

		IBarcFormRestoreBarcDomain IBarcFormBarcDomain.IRestore
		{
			get
			{
				return this;
			}
		}

		#endregion

		#region IBarcFormShowBarcDomain

		void IBarcFormShowBarcDomain.LoadNotDeletedData()
		{
			Log.Write("LoadNotDeletedData()", Log.MessageType.Debug, this);
			this.LoadData(0);
		}

		void IBarcFormShowBarcDomain.LoadDeletedData()
		{
			Log.Write("LoadDeletedData()", Log.MessageType.Debug, this);
			this.LoadData(1);
		}

		/// <summary>
		/// deletedCode is the delete flag value to select: 0 from LoadNotDeletedData, 1 from
		/// LoadDeletedData. Only the id, name and mask columns are read.
		/// </summary>
		private void LoadData(int deletedCode)
		{
			try
			{
				// The finished event is sent in finally, so the interface gets it even when the
				// query throws.
				this.SendDBEventToInterface(ChildBaseDamain.EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(DomainResourceManager.GetString("SR_MSG_BARCFORM_DOMAIN_LOADING_BARC_RECORDS"));

				string columnNames = string.Format("{0},{1},{2}",
					this.BarcBarcIdColumnName,
					this.BarcBarcNameColumnName,
					this.BarcBarcMaskColumnName);

				string filterExpression = string.Format("{0} = {1}",
					this.BarcDelflagColumnName,
					deletedCode.ToString());

				string commandText = string.Format("SELECT {0} FROM {1} WHERE {2}",
					columnNames,
					this.BarcTableName,
					filterExpression);

				this.barcTable = dbManager.GetDir(commandText);
				// GetDir names the table after the identifier following FROM, in upper case;
				// resetting the name keeps barcTable named exactly BarcTableName.
				this.barcTable.TableName = this.BarcTableName;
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

		bool IBarcFormShowBarcDomain.UpdateSource()
		{
			Log.Write("UpdateSource()", Log.MessageType.Debug, this);
			try
			{
				bool statusWasChanged = false;

				// GetChanges returns null when the table has no pending changes, hence the null
				// check before the count.
				MainDataSet.BARCDataTable changesBarcTable = (MainDataSet.BARCDataTable)ModificationManager.GetInstance().DataSet.BARC.GetChanges();

				if ((changesBarcTable == null) || (changesBarcTable.Rows.Count == 0))
				{
					return statusWasChanged;
				}

				DataRow sourceRow;

				DataRowState rowState;
				short oldDelFlag;
				short newDelFlag;

				foreach (MainDataSet.BARCRow barcRow in changesBarcTable.Rows)
				{
					rowState = barcRow.RowState;

					switch (rowState)
					{
						case DataRowState.Added:

							sourceRow = this.barcTable.NewRow();
							sourceRow[this.BarcBarcIdColumnName] = barcRow.BARCID;
							sourceRow[this.BarcBarcNameColumnName] = barcRow.BARCNAME;
							sourceRow[this.BarcBarcMaskColumnName] = barcRow.BARCMASK;
							this.barcTable.Rows.Add(sourceRow);
							statusWasChanged = true;

							break;
						case DataRowState.Modified:

							oldDelFlag = (short)barcRow[this.BarcDelflagColumnName, DataRowVersion.Original];
							newDelFlag = barcRow.DELFLAG;
							// Rows.Find throws when barcTable has no primary key, as before the
							// first LoadData or when the loaded rows allowed no key; a null result
							// only means the row isn't in the list.
							sourceRow = this.barcTable.Rows.Find(barcRow.BARCID);

							if ((oldDelFlag == 0) && (newDelFlag == 0))
							{ // 0 -> 0
								if (sourceRow != null)
								{
									sourceRow[this.BarcBarcIdColumnName] = barcRow.BARCID;
									sourceRow[this.BarcBarcNameColumnName] = barcRow.BARCNAME;
									sourceRow[this.BarcBarcMaskColumnName] = barcRow.BARCMASK;
									statusWasChanged = true;
								}
							}
							else if (sourceRow != null)
							{ // 0->1, 1->1, 1->0
								// Any other flag change removes the row from the list, e.g. a 0 to
								// 1 change drops it from the not-deleted view and a 1 to 0 change
								// drops it from the deleted view.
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
					// AcceptChanges drops the rows marked deleted and resets row states, so
					// barcTable never carries pending changes of its own.
					this.barcTable.AcceptChanges();
				}

				return statusWasChanged;
			}
			catch (Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}

		DataTable IBarcFormShowBarcDomain.Source
		{
			get
			{
				return this.barcTable;
			}
		}

		string IBarcFormShowBarcDomain.BarcIdColumnName
		{
			get
			{
				return this.BarcBarcIdColumnName;
			}
		}

		string IBarcFormShowBarcDomain.BarcNameColumnName
		{
			get
			{
				return this.BarcBarcNameColumnName;
			}
		}

		string IBarcFormShowBarcDomain.BarcMaskColumnName
		{
			get
			{
				return this.BarcBarcMaskColumnName;
			}
		}

		#endregion

		#region IBarcFormDeleteBarcDomain

		/// <summary>
		/// Loads the row with this id and delete flag 0; if there is none (already deleted or
		/// unknown id) it returns with no message and no error. Otherwise the row is merged into
		/// mainDataSet and its delete flag set to 1 there; this method itself writes nothing to the
		/// database.
		/// </summary>
		void IBarcFormDeleteBarcDomain.Delete(int barcId)
		{
			string messageLogString = string.Format("Delete({0})", barcId.ToString());

			Log.Write(
				messageLogString,
				Log.MessageType.Debug,
				this);

			DataTable dataTable = null;

			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString("SR_MSG_BARCFORM_DOMAIN_DELETING_BARC_RECORD"));

				string filterExpression = string.Format("{0} = {1} AND {2} = 0",
					this.BarcBarcIdColumnName,
					barcId.ToString(),
					this.BarcDelflagColumnName);

				dataTable = this.dbManager.GetDir(
					this.BarcTableName,
					filterExpression,
					string.Empty, string.Empty,
					false);

				if (dataTable.Rows.Count == 0)
				{
					return;
				}

				this.mainDataSet.Merge(dataTable);
				dataTable.Clear();

				this.SendInfoEventToInterface(DomainResourceManager.GetString("SR_MSG_BARCFORM_DOMAIN_DELETED_BARC_RECORD"));

				MainDataSet.BARCRow barcRow = this.mainDataSet.BARC.FindByBARCID(barcId);

				if (barcRow != null)
				{
					barcRow.DELFLAG = 1;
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

		#region IBarcFormRestoreBarcDomain

		/// <summary>
		/// Mirrors Delete: only a row with delete flag 1 is loaded, and its flag is set to 0 in
		/// mainDataSet.
		/// </summary>
		void IBarcFormRestoreBarcDomain.Restore(int barcId)
		{
			string messageLogString = string.Format("Restore({0})", barcId.ToString());

			Log.Write(
				messageLogString,
				Log.MessageType.Debug,
				this);

			DataTable dataTable = null;

			try
			{
				this.SendInfoEventToInterface(DomainResourceManager.GetString("SR_MSG_BARCFORM_DOMAIN_RESTORING_BARC_RECORD"));

				string filterExpression = string.Format("{0} = {1} AND {2} = 1",
					this.BarcBarcIdColumnName,
					barcId.ToString(),
					this.BarcDelflagColumnName);

				dataTable = this.dbManager.GetDir(
					this.BarcTableName,
					filterExpression,
					string.Empty, string.Empty,
					false);

				if (dataTable.Rows.Count == 0)
				{
					return;
				}

				this.mainDataSet.Merge(dataTable);
				dataTable.Clear();

				this.SendInfoEventToInterface(DomainResourceManager.GetString("SR_MSG_BARCFORM_DOMAIN_RESTORED_BARC_RECORD"));

				MainDataSet.BARCRow barcRow = this.mainDataSet.BARC.FindByBARCID(barcId);

				if (barcRow != null)
				{
					barcRow.DELFLAG = 0;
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
			this.barcTable.Clear();
		}

		/// <summary>
		/// Clears the BARC table of the shared mainDataSet, including rows whose delete flag Delete
		/// or Restore changed.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.BARC.Clear();
		}
		#endregion
	}
}
