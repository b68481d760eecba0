/*
 * Serves the discount list form. It loads discount rows selected by DELFLAG into a DataView and
 * adds an in-memory Sign column that marks overdue discounts, so a RowFilter can hide them. It
 * patches the view from pending DISC edits held by ModificationManager, and soft-deletes or
 * restores a discount in the shared MainDataSet. The showOverdueRecords field drives both the
 * marking in LoadData and the visibility checks in UpdateSource, and IsRecordOverdue is the single
 * place that decides overdue status.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using QuaneRen.MP2003.Globals;
using UserPermission = QuaneRen.MP2003.Globals.UserPermission;
using QuaneRen.MP2003.SAManager.Domain.Import;
using System.Windows.Forms;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class DiscFormDiscChildDomain : ChildBaseDamain,
		IDiscFormDiscDomain,
		IDiscFormShowDiscDomain,
		IDiscFormDeleteDiscDomain,
		IDiscFormRestoreDiscDomain
	{
		#region Fields

		/// <summary>
		/// Name of the extra Int32 column LoadData adds to each loaded table: 0 means shown, and 1
		/// means overdue and hidden while showOverdueRecords is true.
		/// </summary>
		private string signColumnName = null;
		private DBManager dbManager = null;
		private DataView discView = null;
		/// <summary>
		/// When true, overdue rows get Sign 1 and the view filter Sign = 0 hides them. Only
		/// LoadNotDeletedData sets it; LoadDeletedData keeps whatever value was last set.
		/// </summary>
		private bool showOverdueRecords = false;
		private string message = null;
		private Permissions permissions = null;

		#endregion

		#region Constructor

		public DiscFormDiscChildDomain(DBManager dbManager,
			MainDataSet mainDataSet,
			ICurrentSAUserPermissionsDomain userPermissions)
			: base(mainDataSet)
		{
			this.dbManager = dbManager;
            permissions = new Permissions(userPermissions, UserPermission.PermissionObject.Discount);
			// Starts over an empty table, so Source and ClearSource work before the first load.
			this.discView = new DataView(new DataTable(DiscTableName));
			this.signColumnName = "Sign";
		}

		#endregion

		#region IDiscFormDiscDomain Members

		int IDiscFormDiscDomain.GetNumberOfNotDeletedSareaClntGrpRecords(int discId)
		{
			message = string.Format("GetNumberOfNotDeletedSareaClntGrpRecords({0})", discId.ToString());
			Log.Write(message, Log.MessageType.Info, this);
			try
			{
				// Counts SareaClntGrp rows with DELFLAG 0 that point to this discount id.
				string sqlQuery = string.Format(
					"SELECT COUNT(*) FROM {0} WHERE {1} = 0 AND {2} = {3}",
					SareaClntGrpTableName,
					SareaClntGrpDelflagColumnName,
					SareaClntGrpDiscIdColumnName,
					discId.ToString());
				return Convert.ToInt32(dbManager.GetScalar(sqlQuery));
			}
			catch (Exception exception)
			{
				Log.Write(exception, this);
				throw;
			}
		}

		IPermissions IDiscFormDiscDomain.IPermissions
		{
			get { return this.permissions; }
		}

		IDiscFormShowDiscDomain IDiscFormDiscDomain.IShow
		{
			get { return this; }
		}

		IDiscFormDeleteDiscDomain IDiscFormDiscDomain.IDelete
		{
			get { return this; }
		}

		IDiscFormRestoreDiscDomain IDiscFormDiscDomain.IRestore
		{
			get { return this; }
		}

		#endregion

		#region IDiscFormShowDiscDomain Members

		void IDiscFormShowDiscDomain.LoadNotDeletedData(bool showOverdueRecords,
			int quantity)
		{
			message = string.Format("LoadNotDeletedData({0},{1})",
				showOverdueRecords.ToString(), quantity.ToString());
			Log.Write("LoadNotDeletedData()", Log.MessageType.Info, this);
			this.showOverdueRecords = showOverdueRecords;
			// Not-deleted discounts are the ones with DELFLAG 0.
			string filter = string.Format("{0} = 0", DiscDelflagColumnName);
			LoadData(filter, quantity);
		}

		void IDiscFormShowDiscDomain.LoadDeletedData(bool hideOverdueRecords,
			int quantity)
		{
			message = string.Format("LoadNotDeletedData({0},{1})",
				showOverdueRecords.ToString(), quantity.ToString());
			Log.Write("LoadNotDeletedData()", Log.MessageType.Info, this);
			// hideOverdueRecords is not stored, so LoadData uses the showOverdueRecords value left
			// by the last LoadNotDeletedData call.
			string filter = string.Format("{0} = 1", DiscDelflagColumnName);
			LoadData(filter, quantity);
		}

		/// <summary>
		/// Mirrors pending DISC edits into the shown table without a new query, applying the same
		/// overdue rule as LoadData. It returns true only when a shown row was actually added,
		/// changed or removed.
		/// </summary>
		bool IDiscFormShowDiscDomain.UpdateSource()
		{
			Log.Write("UpdateSource()", Log.MessageType.Info, this);
			try
			{
				//Присвоение переменной значения FALSE
				//свидетельствует о том, что данные не обновлялись
				bool isUpdated = false;
				//Проверка наличия в наборе данных с....
				MainDataSet.DISCDataTable discTable = (MainDataSet.DISCDataTable)ModificationManager.GetInstance().DataSet.DISC.GetChanges();
				// GetChanges returns null when there are no pending changes, so both null and
				// empty mean there is nothing to do.
				if ((discTable == null) || (discTable.Rows.Count == 0))
				{
					//Обновлять вид нет необходимости
					return isUpdated;
				}
				//Записи с истекшим сроком не отображаются,
				//но в представлении хранится их копия с Sign = 1
				DataTable shownDiscTable = this.discView.Table;
				DataRow shownDiscRow = null;
				foreach (MainDataSet.DISCRow discRow in discTable.Rows)
				{
					switch (discRow.RowState)
					{
						case DataRowState.Added:
							//Отображаются записи с разрешенным и неистекшим сроком действия
							if ((showOverdueRecords == false) ||
								((showOverdueRecords == true) && (!IsRecordOverdue(discRow[DiscDiscDateColumnName] as string))))
							{
								shownDiscRow = shownDiscTable.NewRow();
								shownDiscRow[DiscDiscIdColumnName] = discRow.DISCID;
								shownDiscRow[DiscDiscNameColumnName] = discRow.DISCNAME;
								shownDiscRow[DiscDiscTimeColumnName] = discRow[DiscDiscTimeColumnName];
								shownDiscRow[DiscDiscDateColumnName] = discRow[DiscDiscDateColumnName];
								shownDiscRow[DiscDelflagColumnName] = discRow.DELFLAG;
								shownDiscRow[this.signColumnName] = 0;
								shownDiscTable.Rows.Add(shownDiscRow);
								isUpdated = true;
							}
							break;

						case DataRowState.Modified:
							// For example, Original 1 and current 0 is a restore: with the deleted
							// list loaded, the row is found and then removed from that view by the
							// else branch.
							short oldDelflag = (short)discRow[DiscDelflagColumnName, DataRowVersion.Original];
							short newDelflag = discRow.DELFLAG;
							// Rows.Find needs a primary key on the loaded table and returns null
							// for discounts not currently held in it.
							shownDiscRow = shownDiscTable.Rows.Find(discRow.DISCID);
							if ((oldDelflag == 0) && (newDelflag == 0))
							{
								//Был и остался разрешен
								if (shownDiscRow != null)
								{
									shownDiscRow[DiscDiscNameColumnName] = discRow.DISCNAME;
									shownDiscRow[DiscDiscTimeColumnName] = discRow[DiscDiscTimeColumnName];
									shownDiscRow[DiscDiscDateColumnName] = discRow[DiscDiscDateColumnName];
									// Recomputing Sign lets a discount whose end date was edited
									// into the past drop out of the filtered view, or reappear
									// when the date moves forward.
									if ((showOverdueRecords == false) ||
										((showOverdueRecords == true) && (!IsRecordOverdue(discRow[DiscDiscDateColumnName] as string))))
									{
										//Было и остался разрешен (неистечен)
										shownDiscRow[this.signColumnName] = 0;
									}
									else
									{
										//Был разрешен (неистечен), а стал неразрешен (истечен)
										shownDiscRow[this.signColumnName] = 1;
									}
									isUpdated = true;
								}
							}
							else if (shownDiscRow != null)
							{
								//Был неразрешен, а стал разрешен или
								//Был и остался неразрешен
								shownDiscRow.Delete();
								isUpdated = true;
							}
							break;
					}
				}
				if (isUpdated == true)
				{
					// AcceptChanges makes added rows permanent and drops deleted ones, so later
					// Find calls see the final state.
					shownDiscTable.AcceptChanges();
				}
				return isUpdated;
			}
			catch (Exception exception)
			{
				Log.Write(exception, this);
				throw;
			}
		}

		DataView IDiscFormShowDiscDomain.Source
		{
			get { return this.discView; }
		}

		string IDiscFormShowDiscDomain.DiscIdColumnName
		{
			get { return DiscDiscIdColumnName; }
		}

		string IDiscFormShowDiscDomain.DiscNameColumnName
		{
			get { return DiscDiscNameColumnName; }
		}

		string IDiscFormShowDiscDomain.DiscTimeColumnName
		{
			get { return DiscDiscTimeColumnName; }
		}

		string IDiscFormShowDiscDomain.DiscDateColumnName
		{
			get { return DiscDiscDateColumnName; }
		}

		#endregion

		#region IDiscFormDeleteDiscDomain Members

		/// <summary>
		/// The discount, if not yet deleted, and its not-deleted client groups are merged into
		/// mainDataSet. The discount's DELFLAG becomes 1, and every client group in the data set
		/// that points to it loses its DISCID link.
		/// </summary>
		void IDiscFormDeleteDiscDomain.Delete(int discId)
		{
			message = string.Format("Delete({0})", discId.ToString());
			Log.Write(message, Log.MessageType.Info, this);
			DataTable dataTable = null;
			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(
					DomainResourceManager.Sloggan.RetrievingInformationFromDatabaseTable_SLOGGAN));
				string filter = string.Format("{0} = {1} AND {2} = 0",
					DiscDiscIdColumnName, discId.ToString(), DiscDelflagColumnName);
				dataTable = dbManager.GetDir(DiscTableName, filter, "", "", false);
				// Merge copies the rows into mainDataSet, so the fetched table can be reused and
				// cleared afterwards.
				mainDataSet.Merge(dataTable);
				filter = string.Format("{0} = {1} AND {2} = 0",
					ClntGrpDiscIdColumnName, discId.ToString(), ClntGrpDelflagColumnName);
				dataTable = dbManager.GetDir(ClntGrpTableName, filter, "", "", false);
				mainDataSet.Merge(dataTable);

				SendInfoEventToInterface(DomainResourceManager.GetString(
					DomainResourceManager.Sloggan.DeletingRecord_SLOGGAN));

				//Удаление таблицы скидок
				MainDataSet.DISCRow discRow = mainDataSet.DISC.FindByDISCID(discId);
				// A missing or already deleted discount is not fetched, so the row may be absent
				// here; the group links below are still cleared.
				if (discRow != null)
				{
					discRow.DELFLAG = 1;
				}

				//Удаление привязок к Группам клиентов
				foreach (MainDataSet.CLNTGRPRow clntGrpRow in mainDataSet.CLNTGRP)
				{
					// Groups with a null DISCID are skipped before comparing, since reading a null
					// typed column throws.
					if (!clntGrpRow.IsDISCIDNull() && clntGrpRow.DISCID == discId)
					{
						clntGrpRow.SetDISCIDNull();
					}
				}
			}
			catch (Exception exception)
			{
				Log.Write(exception, this);
				throw;
			}
			finally
			{
				// Clears the table from the most recent fetch once its rows are in mainDataSet.
				if (dataTable != null)
				{
					dataTable.Clear();
				}
			}
		}

		#endregion

		#region IDiscFormRestoreDiscDomain Members

		/// <summary>
		/// Undoes a soft delete: the discount is fetched only if its DELFLAG is 1, then merged into
		/// mainDataSet and set back to 0. Client-group links cleared by Delete are not put back.
		/// </summary>
		void IDiscFormRestoreDiscDomain.Restore(int discId)
		{
			message = string.Format("Restore({0})", discId.ToString());
			Log.Write(message, Log.MessageType.Info, this);
			DataTable dataTable = null;
			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString(
					DomainResourceManager.Sloggan.RetrievingInformationFromDatabaseTable_SLOGGAN));
				string filter = string.Format("{0} = {1} AND {2} = 1",
					DiscDiscIdColumnName, discId.ToString(), DiscDelflagColumnName);
				dataTable = dbManager.GetDir(DiscTableName, filter, "", "", false);
				// There is nothing to restore when the discount is missing or not deleted; finally
				// still clears the empty table.
				if (dataTable.Rows.Count == 0)
				{
					return;
				}
				mainDataSet.Merge(dataTable);

				SendInfoEventToInterface(DomainResourceManager.GetString(
					DomainResourceManager.Sloggan.RestoringRecord_SLOGGAN));

				//Восстановление списка скидок
				MainDataSet.DISCRow discRow = mainDataSet.DISC.FindByDISCID(discId);
				if (discRow != null)
				{
					discRow.DELFLAG = 0;
				}
			}
			catch (Exception exception)
			{
				Log.Write(exception, this);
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

		#region ChildBaseDamain

		public override void ClearSource()
		{
			this.discView.Table.Clear();
		}

		public override void ClearUsedMainDataSetTables()
		{
			this.mainDataSet.DISC.Clear();
		}

		#endregion

		#region Private

		/// <summary>
		/// Replaces the view with a fresh query result for condition and adds the Sign column. When
		/// showOverdueRecords is true, it also marks overdue rows and filters them out.
		/// </summary>
		private void LoadData(string condition, int quantity)
		{
			message = string.Format("LoadData({0},{1})", condition, quantity.ToString());
			Log.Write(message, Log.MessageType.Info, this);
			DataTable dataTable = null;
			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(
					DomainResourceManager.Sloggan.LoadingData_SLOGGAN));

				#region Запрос на выборку

				string columns = string.Format("{0},{1},{2},{3},{4}",
					DiscDiscIdColumnName,
					DiscDiscNameColumnName,
					DiscDiscTimeColumnName,
					DiscDiscDateColumnName,
					DiscDelflagColumnName);
				/*SQL Server*/
				string sqlQuery = string.Format("SELECT {1} FROM {2} WHERE {3}",
					quantity.ToString(), columns, DiscTableName, condition);

				#endregion

				//Получение данных
				dataTable = this.dbManager.GetDir(sqlQuery, quantity);
				//Присвоение имени таблице
				dataTable.TableName = DiscTableName;
				//Добавление колонки-метки о необходимости отображения
				DataColumn signColumn = new DataColumn();
				signColumn.ReadOnly = false;
				signColumn.ColumnName = this.signColumnName;
				signColumn.DataType = Type.GetType("System.Int32");
				signColumn.Unique = false;
				signColumn.AllowDBNull = false;
				// DefaultValue 0 together with AllowDBNull false gives every fetched row Sign 0
				// when the column is added.
				signColumn.DefaultValue = 0;
				dataTable.Columns.Add(signColumn);
				//Обновление представления
				this.discView.Table.Clear();
				this.discView = new DataView(dataTable);
				if (showOverdueRecords == true)
				{
					// An empty result returns here with the new view unfiltered; finally still
					// sends UpdatingWasFinished.
					if (dataTable.Rows.Count == 0)
					{
						return;
					}
					//Определение просроченных Скидок
					foreach (DataRow row in dataTable.Rows)
					{
						// Rows with no date keep Sign 0 and stay visible.
						if (!row.IsNull(DiscDiscDateColumnName))
						{
							string offerDate = (string)row[DiscDiscDateColumnName];
							if (IsRecordOverdue(offerDate))
							{
								//Стал просроченным
								row[signColumn] = 1;
							}
						}
					}
					//Установка фильтра
					this.discView.RowFilter = string.Format("{0} = 0", this.signColumnName);
				}
				else
				{
					//Установка фильтра
					this.discView.RowFilter = "";
				}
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
		/// Reads the discount's date text, a DiscDateType.P letter followed by "(start,end)" with
		/// end in yyyyMMdd form, and reports whether today is past the end. Another leading letter
		/// or an empty end yields false, as does any text that throws while parsing (null, empty,
		/// fewer than two parts, bad date), through the catch.
		/// </summary>
		private bool IsRecordOverdue(string offerDate)
		{
			bool result;
			try
			{
				// The comparison ignores case, so a lowercase letter also passes.
				if (string.Compare(offerDate[0].ToString(), DiscDateType.P.ToString(), true) != 0)
				{
					return false;
				}
				//Удаление первого параметра
				offerDate = offerDate.Remove(0, 1);
				//Удаление скобочек
				offerDate = offerDate.Replace("(", "");
				offerDate = offerDate.Replace(")", "");

				// For example, a P-type text "P(x,)" becomes "x," and splits into "x" and an empty
				// end, so the result is false.
				string[] dateParameters = offerDate.Split(new char[] { ',' });
				string intervalEnd = dateParameters[1];
				//Окончание действия скидки не задано
				if (intervalEnd.Length == 0)
				{
					result = false;
				}
				else
				{
					DateTime currentDate = DateTime.Now;
					DateTime intervalEndDate = DateTime.ParseExact(
						intervalEnd, "yyyyMMdd", null);
					// Only the date parts are compared, so a discount is not overdue on its end
					// day itself, only from the next day.
					if (DateTime.Compare(currentDate.Date, intervalEndDate.Date) > 0)
					{
						//Срок действия скидки вышел (старше чем текущая дата)
						result = true;
					}
					else
					{
						//Срок действия скидки не вышел (моложе чем текущая дата)
						result = false;
					}
				}
			}
			catch
			{
				result = false;
			}
			return result;
		}

		#endregion
	}
}
