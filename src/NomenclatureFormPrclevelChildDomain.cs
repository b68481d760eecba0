/*
 * Loads the price levels linked to a sales area and keeps that list current. LoadData takes the
 * live price levels that have a live link row for the area, sorted by the level key, and stores
 * them in showPrclevelTable. UpdateSource then applies pending PRCLEVEL and SAREAPRC changes from
 * ModificationManager: it renames levels, adds newly linked ones (fetched through
 * LoadPrcLevelRecord), and removes unlinked ones. The display table is the only state; the shared
 * mainDataSet is not used, so ClearUsedMainDataSetTables has nothing to clear.
 */
using System;
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Represent object, which manage using "SA-Prclevel" records.
	/// </summary>
	internal class NomenclatureFormPrclevelChildDomain : 
		ChildBaseDamain,
		INomenclatureFormPrclevelDomain,
		INomenclatureFormShowPrclevelDomain
	{
		#region Internal fields

		private DBManager dbManager;

		// показать - отображаемые данные
		private DataTable showPrclevelTable;

		// сообщение для журнала
		private string message;

		#endregion

		#region Internal constructor

		/// <summary>
		/// Initialize the экземпляр класса <see cref="NomenclatureFormPrclevelChildDomain"/>.
		/// </summary>
		/// <param name="dbManager">
		/// DataBase Manager
		/// </param>
		/// <param name="mainDataSet">
		/// Main data set.
		/// </param>
		public NomenclatureFormPrclevelChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
		{
			this.dbManager = dbManager;
			// Null until LoadData succeeds. Unlike the article domain, Source here returns that
			// null to the caller as it is.
			this.showPrclevelTable = null;
		}

		#endregion

		#region INomenclatureFormPrclevelDomain Members

		INomenclatureFormShowPrclevelDomain INomenclatureFormPrclevelDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}

		#endregion
		
		#region INomenclatureFormShowPrclevelDomain Members

		/// <summary>
		/// Fills showPrclevelTable with the id, name and delete flag of every live price level
		/// linked to sareaId through a live SAREAPRC row.
		/// </summary>
		void INomenclatureFormShowPrclevelDomain.LoadData(int sareaId)
		{
			message = string.Format("LoadData({0})", sareaId.ToString());
			QuaneRen.Globals.Log.Write(message, QuaneRen.Globals.Log.MessageType.Info, this);

			try
			{
				// начать заполнение источника
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);

				// информация
				SendInfoEventToInterface(DomainResourceManager.GetString(950));

				// сформировать полное имя столбцов
				string columns = string.Format("{0},{1},{2}",
					PrcLevelPrcLevelIdColumnName, 
					PrcLevelPrcLevelNameColumnName,
					PrcLevelDelflagColumnName);

				// сформировать условие
				string condition = string.Format("{0} = 0 AND ",
					PrcLevelDelflagColumnName);
				condition += string.Format("{0} IN (", 
					PrcLevelPrcLevelIdColumnName);
				condition += string.Format(" SELECT {0} FROM {1} ",
					PrcLevelPrcLevelIdColumnName, SareaPrcTableName);
				condition += string.Format("WHERE {0} = 0 AND ",
					SareaPrcDelflagColumnName);
				condition += string.Format("{0} = {1} )",
					SareaPrcSareaIdColumnName, sareaId.ToString());
				// сортирвка по ключу (назанчению)
				condition += string.Format(" ORDER BY {0}", PrcLevelPrcLevelKeyColumnName);

				// сформировать команду
				string select = string.Format("SELECT {0} FROM {1} WHERE {2}",
					columns, PrcLevelTableName, condition);

				// очистить таблицу
				showPrclevelTable = null;

				// получить данные
				showPrclevelTable = dbManager.GetDir(select);

				// имя для таблицы
				showPrclevelTable.TableName = PrcLevelTableName;
			}
			catch(Exception exp)
			{
				QuaneRen.Globals.Log.Write(exp, this);
				throw;
			}
			finally
			{
				// заполнение источника закончено - паказать индикатор стрелки
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}


		/// <summary>
		/// Updates the loaded list from pending changes and returns true if any row changed. A null
		/// sareaId returns false and touches nothing. Rename changes are applied whatever the area,
		/// because a price level's name does not depend on a link row.
		/// </summary>
		bool INomenclatureFormShowPrclevelDomain.UpdateSource(int? sareaId)
		{
			QuaneRen.Globals.Log.Write("UpdateSource(Int32? sareaId)", QuaneRen.Globals.Log.MessageType.Info, this);

			try
			{
				if (!sareaId.HasValue) return false;
				
				bool sourceHasBeenUpdated = false;

				MainDataSet.PRCLEVELDataTable amendmentTable = (MainDataSet.PRCLEVELDataTable)ModificationManager.GetInstance().DataSet.PRCLEVEL.GetChanges();

				if (amendmentTable != null)
				{
					foreach(MainDataSet.PRCLEVELRow row in amendmentTable.Rows)
					{
						DataRowState state = row.RowState;

						// The Original version of a row exists only for modified rows, which is
						// why the old flag is read inside this branch. Only levels that were live
						// and are still live get renamed here.
						if (state == DataRowState.Modified)
						{
							short delflagOriginal = (short)row[PrcLevelDelflagColumnName, DataRowVersion.Original];
							short delflagCurrent = row.DELFLAG;

							if (delflagOriginal == 0 && delflagCurrent == 0)
							{
								DataRow foundRow = showPrclevelTable.Rows.Find(row.PRCLEVELID);

								if (foundRow != null)
								{
									foundRow[PrcLevelPrcLevelNameColumnName] = row.PRCLEVELNAME;

									sourceHasBeenUpdated = true;
								}
							}
						}
					}
				}

				// Link-table changes decide membership: an added link can bring a level into the
				// list, and a link whose flag goes from 0 to 1 takes it out.
				MainDataSet.SAREAPRCDataTable sareaPrcAmendmentTable = (MainDataSet.SAREAPRCDataTable)ModificationManager.GetInstance().DataSet.SAREAPRC.GetChanges();

				if (sareaPrcAmendmentTable != null)
				{
					foreach(MainDataSet.SAREAPRCRow row in sareaPrcAmendmentTable.Rows)
					{
						int prcLevelId = row.PRCLEVELID;

						DataRowState state = row.RowState;

						switch(state)
						{
							case DataRowState.Added :
							{
								// Re-queries with the area filter, so an added link for a
								// different area returns no rows and is skipped. The Find check
								// stops a level that is already shown from being added twice.
								DataTable prcLevelTable = LoadPrcLevelRecord(prcLevelId, sareaId.Value);

								if (prcLevelTable.Rows.Count != 0 && showPrclevelTable.Rows.Find(prcLevelId) == null)
								{
									string prcLevelName = (string)prcLevelTable.Rows[0][PrcLevelPrcLevelNameColumnName];

									// Добавить запись
									AddNewRowInShowPrclevelTable(prcLevelId, prcLevelName);

									sourceHasBeenUpdated = true;
								}
								break;
							}
							case DataRowState.Modified :
							{
								short delflagOriginal = (short)row[SareaPrcDelflagColumnName, DataRowVersion.Original];
								short delflagCurrent = row.DELFLAG;

								// Only links of this area that were live and are now deleted
								// remove a row. Restoring a link (flag 1 back to 0) does not add
								// it back here.
								if (delflagOriginal == 0 && delflagCurrent == 1 &&
									row.SAREAID == sareaId.Value)
								{
									// Удалить запись
									DataRow foundRow = showPrclevelTable.Rows.Find(row.PRCLEVELID);

									if (foundRow != null)
									{
										foundRow.Delete();
										sourceHasBeenUpdated = true;
									}
								}
								break;
							}
						}
					}
				}

				// запись изменений в таблице источнике
				if (sourceHasBeenUpdated) showPrclevelTable.AcceptChanges();

				// результат
				return sourceHasBeenUpdated;
			}
			catch(Exception exp)
			{
				QuaneRen.Globals.Log.Write(exp, this);
				throw;
			}
		}


		/// <summary>
		/// Returns null if LoadData has not run yet or after ClearSource, so callers must handle
		/// that case.
		/// </summary>
		DataTable INomenclatureFormShowPrclevelDomain.Source
		{
			get
			{
				return showPrclevelTable;
			}
		}


		string INomenclatureFormShowPrclevelDomain.PrclevelIdColumnName
		{
			get
			{
				return PrcLevelPrcLevelIdColumnName;
			}
		}


		string INomenclatureFormShowPrclevelDomain.PrclevelNameColumnName
		{
			get
			{
				return PrcLevelPrcLevelNameColumnName;
			}
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Очистить Источник.
		/// </summary>
		public override void ClearSource()
		{
			this.showPrclevelTable = null;
		}


		/// <summary>
		/// Очистить все используемые таблицы класса <see cref="MainDataSet"/>.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
		}

		#endregion

		#region Sevice methods

		/// <summary>
		/// Получить запись PRCLEVEL
		/// </summary>
		/// <param name="prcLevelId">Id уровня цен</param>
		/// <param name="sareaId">Id торговой зоны</param>
		private DataTable LoadPrcLevelRecord(int prcLevelId, int sareaId)
		{
			// сформировать полное имя столбцов
			string columns = string.Format("{0},{1},{2}",
				PrcLevelPrcLevelIdColumnName, 
				PrcLevelPrcLevelNameColumnName,
				PrcLevelDelflagColumnName);

			// сформировать условие
			string condition = string.Format("{0} = 0 AND ",
				PrcLevelDelflagColumnName);
			condition += string.Format("{0} IN (", 
				PrcLevelPrcLevelIdColumnName);
			condition += string.Format(" SELECT {0} FROM {1} ",
				PrcLevelPrcLevelIdColumnName, SareaPrcTableName);
			condition += string.Format("WHERE {0} = 0 AND ",
				SareaPrcDelflagColumnName);
			condition += string.Format("{0} = {1} AND {2} = {3})",
				SareaPrcSareaIdColumnName, sareaId.ToString(),
				SareaPrcPrclevelIdColumnName, prcLevelId);
			// сортирвка по ключу (назанчению)
			condition += string.Format(" ORDER BY {0}", PrcLevelPrcLevelKeyColumnName);

			// сформировать команду
			string select = string.Format("SELECT {0} FROM {1} WHERE {2}",
				columns, PrcLevelTableName, condition);

			return dbManager.GetDir(select);
		}


		/// <summary>
		/// Добавить новую запись в источник
		/// </summary>
		/// <param name="prcLevelId">Id уровня цен</param>
		/// <param name="prcLevelName">Название уровня цен</param>
		private void AddNewRowInShowPrclevelTable(int prcLevelId, string prcLevelName)
		{
			DataRow showPrclevelTableRow = showPrclevelTable.NewRow();

			showPrclevelTableRow[PrcLevelPrcLevelIdColumnName] = prcLevelId;
			showPrclevelTableRow[PrcLevelPrcLevelNameColumnName] = prcLevelName;
			// A delete flag of 0 is stored because the list holds only live levels, matching the
			// column filled by LoadData.
			showPrclevelTableRow[PrcLevelDelflagColumnName] = 0;

			showPrclevelTable.Rows.Add(showPrclevelTableRow);
		}

		#endregion
	}
}
