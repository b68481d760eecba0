/*
 * Serves the client list form. It counts and loads client rows that match a caller-supplied SQL
 * condition into a DataView, and patches that view from pending client edits held by
 * ModificationManager. It soft-deletes a client together with its discount cards in the shared
 * MainDataSet, and runs an external import assembly named in the settings. The three interface
 * properties return this same instance, so show and delete callers share one view and one data
 * set.
 */
using System;
using System.Text;
using System.Data;
using QuaneRen.MP2003.SAManager.Domain.Import;
using System.Reflection;
using System.Windows.Forms;
using QuaneRen.Globals;
using UserPermission = QuaneRen.MP2003.Globals.UserPermission;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Each interface operation writes an Info log entry first, and any failure is logged and
	/// rethrown unchanged, so callers still see the original exception.
	/// </summary>
	internal class ClntFormClntChildDamain : ChildBaseDamain, IClntFormClntDomain,
		IClntFormShowClntDomain, IClntFormDeleteClntDomain
    {
		#region Fields

		private Permissions permissions = null;

		private DBManager dbManager = null;
		/// <summary>
		/// Starts over an empty table named after the client table, so Source and ClearSource work
		/// before the first load; LoadData replaces it with a view over the fetched rows.
		/// </summary>
		private DataView clntView = null;


		private string message = null;

		#endregion

		#region Constructor
		public ClntFormClntChildDamain(DBManager dbManager, MainDataSet mainDataSet,
			ICurrentSAUserPermissionsDomain userPermissions)
			: base(mainDataSet)
        {
			this.dbManager = dbManager;
            permissions = new Permissions(userPermissions, UserPermission.PermissionObject.Client);
			this.clntView = new DataView(new DataTable(ClntTableName));
        }
		#endregion

		#region IClntFormClntDomain Members

		int IClntFormClntDomain.GetNumberOfClntRecords(string filter)
		{
			// filter must not be null, since ToString is called on it here. It is written verbatim
			// after WHERE, so it must be a complete SQL condition.
			message = string.Format("GetNumberOfClntRecords({0})", filter.ToString());
			Log.Write(message, Log.MessageType.Info, this);
			try
			{
				string sqlQuery = string.Format("SELECT COUNT(*) FROM {0} WHERE {1}",
					ClntTableName, filter);
				return Convert.ToInt32(dbManager.GetScalar(sqlQuery));
			}
			catch (Exception exception)
			{
				Log.Write(exception, this);
				throw;
			}
		}

		void IClntFormClntDomain.Import(Form owner, ISplashShower splashShower)
		{
			try
			{
				string AssemblyPath = FileSettings.GetString("ImportClientAssembly", string.Empty);
				string ImplementationPath = FileSettings.GetString("ImportClientImpl", string.Empty);
				if (string.IsNullOrEmpty(AssemblyPath))
				{
					throw new Exception(Domain.DomainResourceManager.GetString(
						Domain.DomainResourceManager.Sloggan.MissedImportClientAssemblyPath_SLOGGAN));
				}
				if (string.IsNullOrEmpty(ImplementationPath))
				{
					throw new Exception(Domain.DomainResourceManager.GetString(
						Domain.DomainResourceManager.Sloggan.MissedImportClientImplPath_SLOGGAN));
				}

				// Assembly.LoadFile expects an absolute path; the second setting is the full type
				// name looked up inside that assembly.
				Assembly assembly = Assembly.LoadFile(AssemblyPath);
				// CreateInstance returns null when the type name is not found, which the check
				// below turns into a localized error; a type that does not implement IClientImport
				// fails the cast with InvalidCastException instead.
				IClientImport importInstance =
					(IClientImport)assembly.CreateInstance(ImplementationPath);
				if (importInstance == null)
				{
					throw new Exception(Domain.DomainResourceManager.GetString(
						Domain.DomainResourceManager.Sloggan.CannotCreateInstanceOfImportAssembly_SLOGGAN));
				}

				importInstance.Run(new ImportEnvironment(owner, this.dbManager, splashShower));
			}
			catch (Exception exception)
			{
				Log.Write(exception, this);
				throw;
			}
		}

	    IPermissions IClntFormClntDomain.IPermissions
	    {
			get { return this.permissions; }
	    }

		IClntFormShowClntDomain IClntFormClntDomain.IShowDomain
	    {
			get { return this; }
	    }

		IClntFormDeleteClntDomain IClntFormClntDomain.IDeleteDomain
	    {
			get { return this; }
		}

		#endregion

		#region IClntFormShowClntDomain Members

		int IClntFormShowClntDomain.LoadData(int count, string filter)
	    {
			message = string.Format("LoadData({0},{1})", count.ToString(), filter.ToString());
			Log.Write(message, Log.MessageType.Info, this);
			try
			{
				// UpdatingWasStarted is paired with UpdatingWasFinished in finally, so the
				// interface gets the finish event even when the query fails.
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(
					DomainResourceManager.Sloggan.LoadingData_SLOGGAN));

				#region Запрос на выборку

				string columns = string.Format("{0},{1},{2},{3},{4}",
					ClntClntIdColumnName,
					ClntClntNameColumnName,
					ClntDelflagColumnName,
					ClntClntBirthdayColumnName,
					ClntClntGrpIdColumnName);
				string sqlQuery;
				// A blank or whitespace-only filter means no WHERE clause; either way rows come
				// back sorted by client name.
				if (filter.Trim().Length == 0)
				{
					/*SQL Server*/
					sqlQuery = string.Format("SELECT {1} FROM {2} ORDER BY {3}",
						count.ToString(), columns, ClntTableName, ClntClntNameColumnName);
				}
				else
				{
					/*SQL Server*/
					sqlQuery = string.Format("SELECT {1} FROM {2} WHERE {3} ORDER BY {4}",
						count.ToString(), columns, ClntTableName, filter, ClntClntNameColumnName);
				}

				#endregion

				// count is handed to GetDir together with the query text rather than written into
				// the SQL.
				DataTable dataTable = this.dbManager.GetDir(sqlQuery, count);
				//Присвоение имени таблице
				dataTable.TableName = ClntTableName;
				//Обновление представления
				this.clntView = new DataView(dataTable);
				// The same condition becomes the view's RowFilter, so it must also be valid
				// DataView filter syntax; an empty string shows every row.
				this.clntView.RowFilter = filter;
				//Возврат количества загруженных записей
				return dataTable.Rows.Count;
			}
			catch (Exception exception)
			{
				Log.Write(exception, this);
				throw;
			}
			finally
			{
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}

		/// <summary>
		/// Mirrors pending client edits into the shown table without a new query: added rows are
		/// appended, edited rows that stay undeleted get their name and birthday refreshed, and
		/// rows whose DELFLAG was or became non-zero are removed.
		/// </summary>
		bool IClntFormShowClntDomain.UpdateSource()
		{
			Log.Write("UpdateSource()", Log.MessageType.Info, this);
			try
			{
				//Присвоение переменной значения FALSE
				//свидетельствует о том, что данные не обновлялись
				bool isUpdated = false;
				//Проверка наличия в наборе данных с....
				MainDataSet.CLNTDataTable clntTable = (MainDataSet.CLNTDataTable)
					ModificationManager.GetInstance().DataSet.CLNT.GetChanges();
				// GetChanges returns null when there are no pending changes, so both null and
				// empty mean there is nothing to do.
				if ((clntTable == null) || (clntTable.Rows.Count == 0))
				{
					//Обновлять вид нет необходимости
					return isUpdated;
				}

				DataTable dataTable = this.clntView.Table;
				DataRow shownClntRow = null;
				foreach (MainDataSet.CLNTRow clntRow in clntTable.Rows)
				{
					switch (clntRow.RowState)
					{
						case DataRowState.Added:
							shownClntRow = dataTable.NewRow();
							shownClntRow[ClntClntIdColumnName] = clntRow.CLNTID;
							shownClntRow[ClntClntNameColumnName] = clntRow.CLNTNAME;
							shownClntRow[ClntDelflagColumnName] = clntRow.DELFLAG;
							shownClntRow[ClntClntGrpIdColumnName] = clntRow.CLNTGRPID;
							if (!clntRow.IsCLNTBIRTHDAYNull())
							{
								shownClntRow[ClntClntBirthdayColumnName] = clntRow.CLNTBIRTHDAY;
							}
							dataTable.Rows.Add(shownClntRow);
							isUpdated = true;
							break;

						case DataRowState.Modified:
							// The Original version holds DELFLAG as it was before the edit; for
							// example, 0 before and 1 now means the client was just soft-deleted,
							// so its row is taken off the view.
							short oldDelflag = (short)clntRow[ClntDelflagColumnName, DataRowVersion.Original];
							short newDelflag = clntRow.DELFLAG;
							// Rows.Find needs a primary key on the loaded table; it returns null
							// for clients not currently shown, and those are skipped.
							shownClntRow = dataTable.Rows.Find(clntRow.CLNTID);
							if ((oldDelflag == 0) && (newDelflag == 0))
							{
								//Был и остался разрешен
								if (shownClntRow != null)
								{
									//Были изменены данные
									//Только разрешенных и существующих записей
									shownClntRow[ClntClntNameColumnName] = clntRow.CLNTNAME;
									if (!clntRow.IsCLNTBIRTHDAYNull())
									{
										shownClntRow[ClntClntBirthdayColumnName] = clntRow.CLNTBIRTHDAY;
									}
								}
							}
							else if (shownClntRow != null)
							{
								//Был неразрешен, а стал разрешен или
								//Был и остался неразрешен
								shownClntRow.Delete();
							}
							// Set for every modified row, even one that was not in the view.
							isUpdated = true;
							break;
					}
				}
				if (isUpdated == true)
				{
					// AcceptChanges makes the added rows permanent and drops the deleted ones from
					// the table, so later Find calls and row counts see the final state.
					dataTable.AcceptChanges();
				}
				return isUpdated;
			}
			catch (Exception exception)
			{
				Log.Write(exception, this);
				throw;
			}
		}

		DataView IClntFormShowClntDomain.Source
		{
			get { return this.clntView; }
		}

		string IClntFormShowClntDomain.ClntIdColumnName
		{
			get { return ClntClntIdColumnName; }
		}

		string IClntFormShowClntDomain.ClntNameColumnName
		{
			get { return ClntClntNameColumnName; }
		}

		string IClntFormShowClntDomain.ClntBirthdayColumnName
		{
			get { return ClntClntBirthdayColumnName; }
		}

		string IClntFormShowClntDomain.ClntGrpIdColumnName
		{
			get { return ClntClntGrpIdColumnName; }
		}

		string IClntFormShowClntDomain.DelflagColumnName
		{
			get { return ClntDelflagColumnName; }
		}

		#endregion

		#region IClntFormDeleteClntDomain Members

		/// <summary>
		/// Works on the shared MainDataSet only: the client row and its discount cards are merged
		/// in from the database, then their DELFLAG is set to 1.
		/// </summary>
		void IClntFormDeleteClntDomain.Delete(int clntId)
		{
			message = string.Format("Delete({0})", clntId.ToString());
			Log.Write(message, Log.MessageType.Info, this);
			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(
					DomainResourceManager.Sloggan.RetrievingInformationFromDatabaseTable_SLOGGAN));
				// For example, clntId 42 gives the condition "<client id column> = 42"; the cards
				// are then fetched by the card table's client id column.
				string filter = string.Format("{0} = {1}", ClntClntIdColumnName, clntId);
				DataTable dataTable = dbManager.GetDir(ClntTableName, filter, "", "", false);
				mainDataSet.Merge(dataTable);
				// Merge copies the rows into mainDataSet, so clearing the fetched table afterwards
				// leaves the merged rows intact.
				dataTable.Clear();
				filter = string.Format("{0} = {1}", DCardClntIdColumnName, clntId);
				dataTable = dbManager.GetDir(DCardTableName, filter, "", "", false);
				mainDataSet.Merge(dataTable);
				dataTable.Clear();

				SendInfoEventToInterface(DomainResourceManager.GetString(
					DomainResourceManager.Sloggan.DeletingRecord_SLOGGAN));

				//Удаление клиента
				MainDataSet.CLNTRow clntRow = mainDataSet.CLNT.FindByCLNTID(clntId);
				if (clntRow != null)
				{
					clntRow.DELFLAG = 1;
				}
				//Удаление его дисконтных карт
				foreach (MainDataSet.DCARDRow dcardRow in mainDataSet.DCARD)
				{
					// Every card row in the data set for this client is marked, including rows
					// merged by earlier calls.
					if (dcardRow.CLNTID != clntId) continue;
					dcardRow.DELFLAG = 1;
				}
			}
			catch (Exception exception)
			{
				Log.Write(exception, this);
				throw;
			}
		}
		#endregion

		#region Public

		public override void ClearSource()
		{
			this.clntView.Table.Clear();
		}

		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.DCARD.Clear();
			this.mainDataSet.CLNT.Clear();
		}

		#endregion
	}
}
