using System;
using System.Data;
using QuaneRen.Globals;
using PermissionObject = QuaneRen.MP2003.Globals.UserPermission.PermissionObject;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Реализует доступ к записям таблицы DISCOFFER
	/// </summary>
	internal class DiscOfferFormDiscOfferChildDomain : ChildBaseDamain,
										IDiscOfferFormDiscOfferDomain,
										IDiscOfferFormShowDiscOfferDomain,
										IDiscOfferFormDeleteDiscOfferDomain,
										IDiscOfferFormRestoreDiscOfferDomain
	{
		#region DiscOfferFormDiscOfferChildDomain

		/// <summary>
		/// DBManager, используемый для работы с базой данных
		/// </summary>
		private DBManager dbManager;

		/// <summary>
		/// View for source to display
		/// </summary>
		private DataView discOfferView;

		/// <summary>
		/// Flag showing whether overdue records should be shown
		/// </summary>
		private bool showOverdueRecords;

		/// <summary>
		/// User permissions
		/// </summary>
		private Permissions permissions;

		/// <summary>
		/// Name for service column in datatable
		/// </summary>
		private string signColumnName;

		/// <summary>
		/// Service message for logging
		/// </summary>
		private string message;

		/// <summary>
		/// Основной конструктор класса
		/// </summary>
		/// <param name="dbManager">DBManager, используемый для работы с базой данных</param>
		/// <param name="mainDataSet">MainDataSet</param>
		/// <param name="userPermissions">User permissions</param>
		public DiscOfferFormDiscOfferChildDomain(DBManager dbManager, MainDataSet mainDataSet, ICurrentSAUserPermissionsDomain userPermissions)
			: base(mainDataSet)
		{
			// One instance serves all four interfaces, since IShow, IDelete and IRestore each
			// return this. The view table starts empty, so Source is never null before the first
			// load. LoadData later swaps in a new table with an extra int Sign column, where 0
			// means shown and 1 means overdue.
			this.dbManager = dbManager;
			// Permissions are resolved for the DiscOffer object only.
			permissions = new Permissions(userPermissions, PermissionObject.DiscOffer);

			discOfferView = new DataView(new DataTable(DiscOfferTableName));
			// Name of the extra column that LoadData adds and that both the row filter and
			// UpdateSource write.
			signColumnName = "Sign";
		}

		#endregion DiscOfferFormDiscOfferChildDomain

		#region IDiscOfferFormDiscOfferDomain Members

		/// <summary>
		/// Получить количество не удаленных записей в ТО с указанным идентификатором
		/// </summary>
		/// <param name="discOfferId">Идентификатор ТО</param>
		/// <returns>Количество записей</returns>
		int IDiscOfferFormDiscOfferDomain.GetNumberOfNotDeletedSareaOfferRecords(int discOfferId)
		{
			// Counts SAREAOFFER rows that still reference this offer and are not marked deleted
			// (delflag 0).
			message = string.Format("GetNumberOfNotDeletedSareaOfferRecords({0})", discOfferId.ToString());
			Log.Write(message, Log.MessageType.Domain, this);
			
			try
			{
				string condition = string.Format("SELECT COUNT(*) FROM {0} WHERE {1} = 0 AND {2} = {3}",
					SareaOfferTableName,
					SareaOfferDelflagColumnName,
					SareaOfferDiscOfferIdColumnName,
					discOfferId.ToString());

				// Convert.ToInt32 accepts whatever numeric type the driver returns for COUNT(*).
				return Convert.ToInt32(dbManager.GetScalar(condition));
			}
			catch (Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
		}

		/// <summary>
		/// Получить права пользователя в отношении доступных ему возможностей
		/// </summary>
		IPermissions IDiscOfferFormDiscOfferDomain.IPermissions
		{
			get { return permissions; }
		}

		/// <summary>
		/// Ссылка на интерфейс IDiscOfferFormShowDiscOfferDomain
		/// </summary>
		IDiscOfferFormShowDiscOfferDomain IDiscOfferFormDiscOfferDomain.IShow
		{
			get { return this; }
		}

		/// <summary>
		/// Ссылка на интерфейс IDiscOfferFormDeleteDiscOfferDomain
		/// </summary>
		IDiscOfferFormDeleteDiscOfferDomain IDiscOfferFormDiscOfferDomain.IDelete
		{
			get { return this; }
		}

		/// <summary>
		/// Ссылка на интерфейс IDiscOfferFormRestoreDiscOfferDomain
		/// </summary>
		IDiscOfferFormRestoreDiscOfferDomain IDiscOfferFormDiscOfferDomain.IRestore
		{
			get { return this; }
		}

		#endregion IDiscOfferFormDiscOfferDomain Members

		#region IDiscOfferFormShowDiscOfferDomain

		/// <summary>
		/// Получить данные для вывода на форму неудаленных записей. Данные во внутреннем представлении обновляются сегодняшним числом
		/// </summary>
		/// <param name="showOverdueRecords">True - показывать устаревшие записи, False - не показывать</param>
		/// <param name="quantity">Количество загружаемых записей</param>
		void IDiscOfferFormShowDiscOfferDomain.LoadNotDeletedData(bool showOverdueRecords, int quantity)
		{
			message = string.Format("LoadNotDeletedData({0},{1})", showOverdueRecords.ToString(), quantity.ToString());
			Log.Write(message, Log.MessageType.Domain, this);
			
			// Stored so that UpdateSource applies the same overdue rule to rows changed later.
			this.showOverdueRecords = showOverdueRecords;

			string condition = String.Format("{0} = 0", DiscOfferDelflagColumnName);
			LoadData(condition, quantity);
		}

		/// <summary>
		/// Получить данные для вывода на форму удаленных записей. Данные во внутреннем представлении обновляются сегодняшним числом.
		/// Параметр showOverdueRecords сохраняется
		/// </summary>
		/// <param name="hideOverdueRecords">True - скрывать устаревшие записи, False - не скрывать</param>
		/// <param name="quantity">Количество загружаемых записей</param>
		void IDiscOfferFormShowDiscOfferDomain.LoadDeletedData(bool hideOverdueRecords, int quantity)
		{
			message = string.Format("LoadDeletedData({0},{1})", showOverdueRecords.ToString(), quantity.ToString());
			Log.Write(message, Log.MessageType.Domain, this);
			
			// Deleted records are those with delflag 1. showOverdueRecords keeps the value from
			// the last LoadNotDeletedData call, and LoadData filters with that value.
			string condition = String.Format("{0} = 1", DiscOfferDelflagColumnName);
			LoadData(condition, quantity);
		}

		/// <summary>
		/// Обновить информацию во внутреннем отображении, используемом для вывода на форму
		/// </summary>
		/// <returns>True, если отображение было изменено</returns>
		bool IDiscOfferFormShowDiscOfferDomain.UpdateSource()
		{
			// Merges saved changes into the view table without reloading from the database.
			// Changes are taken from ModificationManager's copy of the dataset, whose rows still
			// carry their Added and Modified states after a save. Returns true only when the view
			// table was actually changed.
			Log.Write("UpdateSource()", Log.MessageType.Domain, this);
			try
			{
				bool updateWasMade = false;
				MainDataSet.DISCOFFERDataTable discofferChangesTable =
					(MainDataSet.DISCOFFERDataTable) ModificationManager.GetInstance().DataSet.DISCOFFER.GetChanges();
				// GetChanges returns null when nothing changed. In that case, and with zero
				// changed rows, the view is left untouched.
				if (discofferChangesTable == null || discofferChangesTable.Rows.Count == 0)
				{
					return updateWasMade;
				}

				DataTable discOfferTable = this.discOfferView.Table;
				DataRow tempDataRow;
				foreach (MainDataSet.DISCOFFERRow currentDiscofferRow in discofferChangesTable.Rows)
				{
					switch (currentDiscofferRow.RowState)
					{
						case DataRowState.Added:
							// This equals !showOverdueRecords || !IsRecordOverdue(date). With the
							// overdue filter on, an overdue new row is not added at all, rather
							// than being added with Sign 1. New rows are added whatever their
							// DELFLAG, whether the view currently lists live or deleted records.
							if (!showOverdueRecords ||
								(showOverdueRecords && !IsRecordOverdue(currentDiscofferRow[DiscOfferDiscOfferDateColumnName] as string)))
							{
								tempDataRow = discOfferTable.NewRow();
								tempDataRow[DiscOfferDiscOfferIdColumnName] = currentDiscofferRow.DISCOFFERID;
								tempDataRow[DiscOfferDiscOfferNameColumnName] = currentDiscofferRow.DISCOFFERNAME;
								tempDataRow[DiscOfferDiscOfferTimeColumnName] = currentDiscofferRow[DiscOfferDiscOfferTimeColumnName];
								tempDataRow[DiscOfferDiscOfferDateColumnName] = currentDiscofferRow[DiscOfferDiscOfferDateColumnName];
								tempDataRow[DiscOfferDelflagColumnName] = currentDiscofferRow.DELFLAG;
								// Sign 0 keeps the row visible under the "Sign = 0" row filter.
								tempDataRow[signColumnName] = 0;
								discOfferTable.Rows.Add(tempDataRow);
								updateWasMade = true;
							}
							break;
						case DataRowState.Modified:
							{
								// The original DELFLAG separates a plain edit (0 before and after)
								// from a delete, a restore, or an edit of a deleted row. Unboxing
								// requires the stored value to be a short exactly.
								short original_DELFLAG =
									(short) currentDiscofferRow[DiscOfferDelflagColumnName, DataRowVersion.Original];
								short current_DELFLAG = currentDiscofferRow.DELFLAG;
								// Rows.Find needs a primary key on the view table, otherwise it
								// throws MissingPrimaryKeyException. It returns null for rows not
								// held in the current view table, and those changes are skipped.
								DataRow originalRow = discOfferTable.Rows.Find(currentDiscofferRow.DISCOFFERID);
								if (original_DELFLAG == 0 && current_DELFLAG == 0)
								{
									if (originalRow != null)
									{
										originalRow[DiscOfferDiscOfferNameColumnName] = currentDiscofferRow.DISCOFFERNAME;
										originalRow[DiscOfferDiscOfferTimeColumnName] = currentDiscofferRow[DiscOfferDiscOfferTimeColumnName];
										originalRow[DiscOfferDiscOfferDateColumnName] = currentDiscofferRow[DiscOfferDiscOfferDateColumnName];
										// Sign is recomputed because the edited date may have made
										// the row overdue, or current again.
										if (!showOverdueRecords ||
											(showOverdueRecords && !IsRecordOverdue(currentDiscofferRow[DiscOfferDiscOfferDateColumnName] as string)))
										{
											originalRow[signColumnName] = 0;
										}
										else
										{
											originalRow[signColumnName] = 1;
										}
										updateWasMade = true;
									}
								}
								else
								{
									// Whenever DELFLAG was or has become non-zero, the row is
									// removed from this view, whichever list the view is showing.
									if (originalRow != null)
									{
										originalRow.Delete();
										updateWasMade = true;
									}
								}
							}
							break;
					}
				}

				if (updateWasMade)
				{
					// Commits the view table's own edits, so Deleted rows disappear and no row
					// stays Added or Modified for the next pass.
					discOfferTable.AcceptChanges();
				}

				return updateWasMade;
			}
			catch (Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
		}

		/// <summary>
		/// Внутреннее представление, используемое для вывода на форму
		/// </summary>
		DataView IDiscOfferFormShowDiscOfferDomain.Source
		{
			get { return discOfferView; }
		}

		/// <summary>
		/// Name of the column in the View - for Id
		/// </summary>
		string IDiscOfferFormShowDiscOfferDomain.DiscOfferIdColumnName
		{
			get { return DiscOfferDiscOfferIdColumnName; }
		}

		/// <summary>
		/// Name of the column in the View - for offer name
		/// </summary>
		string IDiscOfferFormShowDiscOfferDomain.DiscOfferNameColumnName
		{
			get { return DiscOfferDiscOfferNameColumnName; }
		}

		/// <summary>
		/// Name of the column in the View - for offer time
		/// </summary>
		string IDiscOfferFormShowDiscOfferDomain.DiscOfferTimeColumnName
		{
			get { return DiscOfferDiscOfferTimeColumnName; }
		}

		/// <summary>
		/// Name of the column in the View - for offer date period
		/// </summary>
		string IDiscOfferFormShowDiscOfferDomain.DiscOfferDateColumnName
		{
			get { return DiscOfferDiscOfferDateColumnName; }
		}

		#endregion IDiscOfferFormShowDiscOfferDomain

		#region IDiscOfferFormDeleteDiscOfferDomain

		/// <summary>
		/// Пометить запись в таблице DISCOFFER на удаление
		/// </summary>
		/// <param name="discOfferId">Идентификатор записи для удаления</param>
		void IDiscOfferFormDeleteDiscOfferDomain.Delete(int discOfferId)
		{
			// Reads the row fresh from the database, merges it into mainDataSet and sets DELFLAG
			// there. Nothing reaches the database until the next save.
			message = string.Format("Delete({0})", discOfferId.ToString());
			Log.Write(message, Log.MessageType.Domain, this);
			
			DataTable discofferTable = null;
			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString("DiscOfferFormDiscOfferChildDomainSendInfo"));
				string condition = string.Format("{0} = {1} AND {2} = 0", DiscOfferDiscOfferIdColumnName,
					discOfferId.ToString(), DiscOfferDelflagColumnName);
				discofferTable = dbManager.GetDir(DiscOfferTableName, condition, "", "", false);

				// With no live row for this id, the method returns silently without changing
				// anything.
				if (discofferTable.Rows.Count == 0)
				{
					return;
				}

				// After the merge the row sits in mainDataSet.DISCOFFER, so setting DELFLAG below
				// marks it Modified and the next save writes it.
				mainDataSet.Merge(discofferTable);
				SendInfoEventToInterface(DomainResourceManager.GetString("DiscOfferFormDiscOfferChildDomainSendInfo3"));
				MainDataSet.DISCOFFERRow rowToDelete = mainDataSet.DISCOFFER.FindByDISCOFFERID(discOfferId);
				if (rowToDelete != null)
				{
					// 1 marks the record deleted, and UpdateSource then removes it from the view.
					rowToDelete.DELFLAG = 1;
				}
			}
			catch (Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
			finally
			{
				// The fetched table only carries the row into mainDataSet. It is emptied on
				// success, on early return and on failure alike.
				if (discofferTable != null)
					discofferTable.Clear();
			}
		}

		#endregion IDiscOfferFormDeleteDiscOfferDomain

		#region IDiscOfferFormRestoreDiscOfferDomain

		/// <summary>
		/// Снять пометку на удаление с записи в таблице DISCOFFER
		/// </summary>
		/// <param name="discOfferId">Идентификатор записи для восстановления</param>
		void IDiscOfferFormRestoreDiscOfferDomain.Restore(int discOfferId)
		{
			// Mirror of Delete: the row is fetched only if its DELFLAG is 1, and is set back to 0
			// in mainDataSet.
			message = string.Format("Restore({0})", discOfferId.ToString());
			Log.Write(message, Log.MessageType.Domain, this);
			
			DataTable discofferTable = null;
			try
			{
				SendInfoEventToInterface(DomainResourceManager.GetString("DiscOfferFormDiscOfferChildDomainSendInfo"));
				string condition = String.Format("{0} = {1} AND {2} = 1", DiscOfferDiscOfferIdColumnName,
					discOfferId.ToString(), DiscOfferDelflagColumnName);
				discofferTable = dbManager.GetDir(DiscOfferTableName, condition, "", "", false);

				if (discofferTable.Rows.Count == 0)
				{
					return;
				}

				mainDataSet.Merge(discofferTable);
				SendInfoEventToInterface(DomainResourceManager.GetString("DiscOfferFormDiscOfferChildDomainSendInfo2"));
				MainDataSet.DISCOFFERRow rowToRestore = mainDataSet.DISCOFFER.FindByDISCOFFERID(discOfferId);
				if (rowToRestore != null)
				{
					rowToRestore.DELFLAG = 0;
				}
			}
			catch (Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
			finally
			{
				if (discofferTable != null)
					discofferTable.Clear();
			}
		}

		#endregion IDiscOfferFormRestoreDiscOfferDomain

		#region ChildBaseDamain Members

		/// <summary>
		/// Clear used lists and structs
		/// </summary>
		public override void ClearSource()
		{
			// Empties the current view table; the DataView object itself stays the same.
			discOfferView.Table.Clear();
		}

		/// <summary>
		/// Clear MainDataSet table
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			// Clears DISCOFFER in the shared dataset, including pending rows that other domains
			// may have placed there.
			mainDataSet.DISCOFFER.Clear();
		}

		#endregion ChildBaseDamain Members

		#region Private Members

		/// <summary>
		/// Загрузить данные с указанными условиями
		/// </summary>
		/// <param name="condition">Условия выборки</param>
		/// <param name="quantity">Количество загружаемых записей (0 - все записи таблицы)</param>
		private void LoadData(string condition, int quantity)
		{
			// Reloads the view from the database. UpdatingWasStarted is always matched by
			// UpdatingWasFinished in the finally block, even when loading fails or returns early.
			message = string.Format("LoadData({0},{1})", condition, quantity.ToString());
			Log.Write(message, Log.MessageType.Domain, this);
			
			DataTable dataTable = null;
			try
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				this.SendInfoEventToInterface(DomainResourceManager.GetString("DiscOfferFormDiscOfferChildDomainSendInfo4"));

				string columns = string.Format("{0},{1},{2},{3},{4}",
											   DiscOfferDiscOfferIdColumnName,
											   DiscOfferDiscOfferNameColumnName, 
											   DiscOfferDiscOfferTimeColumnName,
											   DiscOfferDiscOfferDateColumnName, 
											   DiscOfferDelflagColumnName);
				// quantity fills no placeholder in the SQL text. The row limit is passed
				// separately as the second GetDir argument.
				string request = string.Format("SELECT {1} FROM {2} WHERE {3}",
											quantity.ToString(), columns, DiscOfferTableName, condition);
				dataTable = dbManager.GetDir(request, quantity);
				dataTable.TableName = DiscOfferTableName;

				// Adding a sign column
				DataColumn column = new DataColumn();
				column.ReadOnly = false;
				column.ColumnName = this.signColumnName;
				column.DataType = System.Type.GetType("System.Int32");
				column.Unique = false;
				column.AllowDBNull = false;
				column.DefaultValue = 0;
				dataTable.Columns.Add(column);

				// The old table is cleared and a new DataView is created. Any holder of the
				// previous Source is left with an empty view and must read Source again.
				this.discOfferView.Table.Clear();
				this.discOfferView = new DataView(dataTable);
				if (showOverdueRecords)
				{
					if (dataTable.Rows.Count == 0)
					{
						// With no rows, the new view keeps its default empty RowFilter.
						return;
					}
					foreach (DataRow currentDataRow in dataTable.Rows)
					{
						// A null date is never treated as overdue.
						if (!currentDataRow.IsNull(DiscOfferDiscOfferDateColumnName))
						{
							// The date column is expected to hold strings. Any other stored type
							// makes this cast throw, and the whole load fails.
							string discofferDate = (string) currentDataRow[DiscOfferDiscOfferDateColumnName];
							if (IsRecordOverdue(discofferDate))
							{
								currentDataRow[column] = 1;
							}
						}
					}
					// Hides every row marked overdue above.
					discOfferView.RowFilter = string.Format("{0} = 0", signColumnName);
				}
				else
				{
					// With the filter off, overdue rows are listed too.
					discOfferView.RowFilter = "";
				}
			}
			catch (Exception exc)
			{
				Log.Write(exc, this);
				throw;
			}
			finally
			{
				this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}

		/// <summary>
		/// Check wothe specified sting whether the record is overdue
		/// </summary>
		/// <param name="offerDate">String to analize</param>
		/// <returns>True if the record is overdue</returns>
		private bool IsRecordOverdue(string offerDate)
		{
			// A record is overdue when the string starts with P (any case) and its second
			// comma-separated part, an end date in yyyyMMdd, is earlier than today. For
			// "P(start,end)", the P and both parentheses are stripped, leaving "start,end", and
			// end is compared. Every other case returns false: another first letter, an empty end
			// as in "P(start,)", a null or empty string, no comma, or an unparsable date, because
			// every exception is caught.
			bool result;
			try
			{
				// Compared as strings, ignoring case, against the enum member's name.
				if (string.Compare(offerDate[0].ToString(), DiscDateType.P.ToString(), true) != 0)
				{
					return false;
				}

				offerDate = offerDate.Remove(0, 1);
				offerDate = offerDate.Replace("(", "");
				offerDate = offerDate.Replace(")", "");
				string[] dates = offerDate.Split(',');

				string toDate = dates[1];
				if (toDate.Length == 0)
				{
					result = false;
				}
				else
				{
					// The comparison is strictly greater, so a record is still current on its end
					// date itself. Only the date parts of local time are compared.
					result = (DateTime.Now.Date > DateTime.ParseExact(toDate, "yyyyMMdd", null).Date)
								? true
								: false;
				}
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}

		#endregion Private Members
	}
}
