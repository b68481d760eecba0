/*
 * Manages article records for the nomenclature form: it counts live articles and child groups,
 * finds an article id from an external barcode, loads a group's articles into a display table, and
 * soft-deletes or regroups an article. IShowDomain, IDeleteDomain and IModifyDomain all return
 * this same object, so every view shares the showArtTable field and the base class's mainDataSet.
 * LoadData fills showArtTable from the database, and UpdateSource then patches it from the pending
 * ART changes held by ModificationManager, so it needs LoadData to have run first. Delete and
 * SetGroup merge database rows into mainDataSet and edit them there, and nothing here writes them
 * back to the database.
 */
using System;
using System.Data;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Represent object, which manage using "SA-Art" records.
	/// </summary>
	internal class NomenclatureFormArtChildDomain :	
		ChildBaseDamain, 
		INomenclatureFormArtDomain,
		INomenclatureFormShowArtDomain,
		INomenclatureFormDeleteArtDomain,
		INomenclatureFormModifyArtDomain
	{
		#region Internal fields

		/// <summary>
		/// Built once in the constructor from the current user's rights for the SA_Nomenclature
		/// object, and handed out unchanged through the IPermissions property.
		/// </summary>
		private Permissions permissions;
		private DBManager dbManager;
		
		// показать - отображаемые данные
		private DataTable showArtTable;

		// сообщение для журнала
		private string message;

		#endregion

		#region Internal constructor

		/// <summary>
		/// Initialize the интстанс of the <see cref="NomenclatureFormArtChildDomain"/> class.
		/// </summary>
		/// <param name="dbManager">
		/// DataBase Manager
		/// </param>
		/// <param name="mainDataSet">
		/// Main data set.
		/// </param>
		/// <param name="userPermissions">
		/// Permissions of the current user.
		/// </param>
		public NomenclatureFormArtChildDomain(DBManager dbManager, MainDataSet mainDataSet, ICurrentSAUserPermissionsDomain userPermissions) : base(mainDataSet)
		{
			this.dbManager = dbManager;
			// The permission object is fixed to the nomenclature entry, so callers reading
			// IPermissions see rights for that object only, whatever article or group they work
			// on.
			this.permissions = new Permissions(userPermissions, QuaneRen.MP2003.Globals.UserPermission.PermissionObject.SA_Nomenclature);
			// Null marks "nothing loaded yet": the Source getter then returns an empty table, and
			// UpdateSource must not be called before LoadData.
			this.showArtTable = null;
		}


		#endregion

		#region INomenclatureFormArtDomain Members

		/// <summary>
		/// Counts the articles in groupId whose delete flag is 0, so articles that were
		/// soft-deleted are not counted.
		/// </summary>
		int INomenclatureFormArtDomain.GetNumberNotDeletedArtRecords(int groupId)
		{
			// Every public method writes its name and arguments to the log at Info level before
			// doing any work, and reuses the shared message field to do it.
			message = string.Format("GetNumberNotDeletedArtRecords({0})", groupId.ToString());
			QuaneRen.Globals.Log.Write(message, QuaneRen.Globals.Log.MessageType.Info, this);

			try 
			{
				// настроить условие
				string select = string.Format("{0} = {1} AND {2} = 0",
					ArtGrpIdColumnName, groupId.ToString(), ArtDelflagColumnName);
			
				// подсчет записей  
				string count = string.Format("SELECT COUNT(*) FROM {0} WHERE {1}",
					ArtTableName, select);

				// данные отобраны
				return Convert.ToInt32(dbManager.GetScalar(count));
			}
			catch(Exception exp)
			{
				// Failures are logged and then rethrown unchanged, so the caller still gets the
				// original exception and stack.
				QuaneRen.Globals.Log.Write(exp, this);
				throw;
			}
		}


		/// <summary>
		/// Counts live subgroups, meaning groups whose parent-group column equals groupId and whose
		/// delete flag is 0, not articles.
		/// </summary>
		int INomenclatureFormArtDomain.GetNumberNotDeletedGrpRecords(int groupId)
		{
			message = string.Format("GetNumberNotDeletedGrpRecords({0})", groupId.ToString());
			QuaneRen.Globals.Log.Write(message, QuaneRen.Globals.Log.MessageType.Info, this);

			try 
			{
				// настроить условие
				string select = string.Format("{0} = {1} AND {2} = 0",
					GrpParentGrpIdColumnName, groupId.ToString(), GrpDelflagColumnName);
			
				// подсчет записей  
				string count = string.Format("SELECT COUNT(*) FROM {0} WHERE {1}",
					GrpTableName, select);

				// данные отобраны
				return Convert.ToInt32(dbManager.GetScalar(count));
			}
			catch(Exception exp)
			{
				QuaneRen.Globals.Log.Write(exp, this);
				throw;
			}
		}


		/// <summary>
		/// Resolves an article in two lookups: the barcode gives a pack id through the
		/// external-barcode table, and that pack gives an article id through the pack table. Only
		/// live rows (delete flag 0) are matched, and only the first row of each result is used. It
		/// returns -1 when either lookup finds nothing.
		/// </summary>
		int INomenclatureFormArtDomain.GetArtIdByExBarcCode(string exBarcCode)
		{
			message = string.Format("GetArtIdByExBarcCode({0})", exBarcCode);
			QuaneRen.Globals.Log.Write(message, QuaneRen.Globals.Log.MessageType.Info, this);

			// -1 is the "not found" result. Callers must test for it, because it is returned
			// instead of an exception.
			int artId = -1;

			try
			{
				// получить таблицу
				DataTable exbargTable = null;
				DataTable packTable = null;

				// Single quotes are doubled before the barcode goes into the quoted literal, so a
				// value such as a'b becomes a''b and the literal is not cut short. The finally
				// below runs whichever return is taken.
				try
				{
					// экранировать кавычки
					string safeExBarcCode = (exBarcCode == null) ? null : exBarcCode.Replace("'", "''");

					// условие
					string condition = string.Format("{0} = '{1}' AND {2} = 0",
						ExbarcExbarcBodyColumnName, safeExBarcCode, ExbarcDelflagColumnName);

					// получить нужную запись
					exbargTable = dbManager.GetDir(ExbarcTableName, condition, "", "", false);

					// если найдены данные
					if (exbargTable != null && exbargTable.Rows.Count != 0)
					{
						// получить код упаковки
						int packId = (int)exbargTable.Rows[0][ExbarcPackIdColumnName];

						// получить таблицу
						condition = string.Format("{0} = {1} AND {2} = 0", 
							PackPackIdColumnName, packId.ToString(), PackDelflagColumnName);

						// Looks up only the pack found through the barcode. If that pack is
						// soft-deleted or missing, the method returns -1 even though the barcode
						// row exists.
						packTable = dbManager.GetDir(PackTableName, condition, "", "", false);

						// если найдены данные
						if (packTable != null && packTable.Rows.Count != 0)
							return (int)packTable.Rows[0][PackArtIdColumnName];
						else
							return artId;
					}
					else
					{
						return artId;
					}
				}
				finally
				{
					// очистить данные
					if (exbargTable != null) exbargTable.Clear();
					// Both temporary tables are emptied on every exit path, including the early
					// returns. The int result has already been read out of them by then.
					if (packTable != null) packTable.Clear();
				}
			}
			catch(Exception exp)
			{
				QuaneRen.Globals.Log.Write(exp, this);
				throw;
			}
		}


		/// <summary>
		/// The show, delete and modify views are all this same instance, so they share the loaded
		/// display table and the merged rows in mainDataSet.
		/// </summary>
		INomenclatureFormShowArtDomain INomenclatureFormArtDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}


		INomenclatureFormDeleteArtDomain INomenclatureFormArtDomain.IDeleteDomain
		{
			get
			{
				return this;
			}
		}


		INomenclatureFormModifyArtDomain INomenclatureFormArtDomain.IModifyDomain
		{
			get
			{
				return this;
			}
		}

		
		IPermissions INomenclatureFormArtDomain.IPermissions
		{
			get
			{
				return permissions;
			}
		}

		#endregion

		#region INomenclatureFormShowArtDomain Members

		/// <summary>
		/// Loads the id, code and name of the articles in one group into showArtTable.
		/// loadDeletedRecords picks which rows: true loads only soft-deleted articles (flag 1) and
		/// false loads only live ones (flag 0), never both. For example, grpId 12 with false
		/// filters on delete flag 0 and group 12.
		/// </summary>
		void INomenclatureFormShowArtDomain.LoadData(int grpId, bool loadDeletedRecords)
		{
			message = string.Format("LoadData({0},{1})", grpId.ToString(), loadDeletedRecords.ToString());
			QuaneRen.Globals.Log.Write(message, QuaneRen.Globals.Log.MessageType.Info, this);

			try
			{
				// начать заполнение источника
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);

				// информация
				SendInfoEventToInterface(DomainResourceManager.GetString(200));

				// сформировать полное имя столбцов
				string columns = string.Format("{0},{1},{2}",
					ArtArtIdColumnName,
					ArtArtCodeColumnName,
					ArtArtNameColumnName);

				// условие
				string condition = string.Format("{0} = {1} AND {2} = {3}",
					ArtDelflagColumnName, (loadDeletedRecords) ? 1:0, 
					ArtGrpIdColumnName, grpId.ToString());

				// сформировать команду
				string select = string.Format("SELECT {0} FROM {1} WHERE {2}",
					columns, ArtTableName, condition);

				// очистить таблицу
				showArtTable = null;

				// получить данные
				showArtTable = dbManager.GetDir(select);

				// имя для таблицы
				showArtTable.TableName = ArtTableName;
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
		/// Like the two-argument LoadData, but it keeps only those articles in the group that lack
		/// a usable price at price level prcLevelId. The test is built as one SQL condition made of
		/// three alternatives joined by OR.
		/// </summary>
		void INomenclatureFormShowArtDomain.LoadData(int prcLevelId, int grpId, bool loadDeletedRecords)
		{
			message = string.Format("LoadData({0},{1},{2})", prcLevelId.ToString(), grpId.ToString(), loadDeletedRecords.ToString());
			QuaneRen.Globals.Log.Write(message, QuaneRen.Globals.Log.MessageType.Info, this);

			try
			{
				// начать заполнение источника
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);

				// информация
				SendInfoEventToInterface(DomainResourceManager.GetString(200));

				// сформировать полное имя столбцов
				string columns = string.Format("{0},{1},{2}",
					ArtArtIdColumnName,
					ArtArtCodeColumnName,
					ArtArtNameColumnName);

				// условие
				string condition = String.Format("{0}.{1} = {2} AND ",
					ArtTableName, ArtGrpIdColumnName, grpId.ToString());
				// Outer columns are written with their table name because the subqueries below
				// refer back to the current article row, which makes them correlated subqueries.
				condition += String.Format("{0}.{1} = {2} AND ",
					ArtTableName, ArtDelflagColumnName, (loadDeletedRecords) ? 1:0);
				condition += "(";
					// First alternative: none of the article's live packs has a live price row at
					// this price level.
					condition += "NOT EXISTS (";
						condition += String.Format("SELECT * FROM {0} ",
							PackPrcTableName);
						condition += String.Format("WHERE {0}.{1} = {2} AND ", 
							PackPrcTableName, PackPrcPrcLevelIdColumnName, prcLevelId.ToString());
						condition += String.Format("{0}.{1} = 0 AND ", 
							PackPrcTableName, PackPrcDelflagColumnName);
						condition += String.Format("{0}.{1} IN ", 
							PackPrcTableName, PackPrcPackIdColumnName);
						condition += "(";
							condition += String.Format("SELECT {0}.{1} FROM {0} ", 
								PackTableName, PackPackIdColumnName);
							condition += String.Format("WHERE {0}.{1} = {2}.{3} AND ",
								PackTableName, PackArtIdColumnName, ArtTableName, ArtArtIdColumnName);
							condition += String.Format("{0}.{1} = 0 ", 
								PackTableName, PackDelflagColumnName);
						condition += ")";
					condition += ")";
					condition += " OR ";
					// Second alternative: at least one of the article's live packs has a live
					// price row at this level whose price is 0.
					condition += "EXISTS (";
						condition += String.Format("SELECT * FROM {0} ",
							PackPrcTableName);
						condition += String.Format("WHERE {0}.{1} = {2} AND ", 
							PackPrcTableName, PackPrcPrcLevelIdColumnName, prcLevelId.ToString());
						condition += String.Format("{0}.{1} = 0 AND ", 
							PackPrcTableName, PackPrcDelflagColumnName);
						condition += String.Format("{0}.{1} = 0 AND ", 
							PackPrcTableName, PackPrcPackPriceColumnName);
						condition += String.Format("{0}.{1} IN ", 
							PackPrcTableName, PackPrcPackIdColumnName);
						condition += "(";
							condition += String.Format("SELECT {0}.{1} FROM {0} ", 
								PackTableName, PackPackIdColumnName);
							condition += String.Format("WHERE {0}.{1} = {2}.{3} AND ",
								PackTableName, PackArtIdColumnName, ArtTableName, ArtArtIdColumnName);
							condition += String.Format("{0}.{1} = 0 ", 
								PackTableName, PackDelflagColumnName);
						condition += ")";
					condition += ")";
					condition += " OR ";
					// Third alternative: the article has no live pack flagged as its default pack.
					// Such an article is listed whatever its prices are.
					condition += "NOT EXISTS (";
						condition += String.Format("SELECT * FROM {0} ",
							PackTableName);
						condition += String.Format("WHERE {0}.{1} = {2}.{3} AND ",
							PackTableName, PackArtIdColumnName, ArtTableName, ArtArtIdColumnName);
						condition += String.Format("{0}.{1} = 1 AND ", 
							PackTableName, PackIsDefaultColumnName);
						condition += String.Format("{0}.{1} = 0 ", 
							PackTableName, PackDelflagColumnName);
					condition += ")";
				condition += ")";

				// сформировать команду
				string select = string.Format("SELECT {0} FROM {1} WHERE {2}",
					columns, ArtTableName, condition);

				// очистить таблицу
				showArtTable = null;

				// получить данные
				showArtTable = dbManager.GetDir(select);

				// имя для таблицы
				showArtTable.TableName = ArtTableName;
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
		/// Applies pending ART changes from ModificationManager to showArtTable without querying
		/// the database again. It returns true if any row in the view changed. The flag must say
		/// which kind of list is shown: true means the view holds soft-deleted articles, false
		/// means it holds live ones.
		/// </summary>
		bool INomenclatureFormShowArtDomain.UpdateSource(bool deletedRecordsAreShown)
		{
			message = string.Format("UpdateSource({0})", deletedRecordsAreShown.ToString());
			QuaneRen.Globals.Log.Write(message, QuaneRen.Globals.Log.MessageType.Info, this);

			try
			{
				// Only when something changed is AcceptChanges called on the view. Rows marked
				// with Delete are then removed, and the added or edited rows become Unchanged.
				bool sourceHasBeenUpdated = false;

				// GetChanges returns only the rows that are added, modified or deleted, or null
				// when there are none. Both cases end the method early on the next line.
				MainDataSet.ARTDataTable amendmentTable = (MainDataSet.ARTDataTable)ModificationManager.GetInstance().DataSet.ART.GetChanges();

				if (amendmentTable == null || amendmentTable.Rows.Count == 0) return sourceHasBeenUpdated;

				foreach(MainDataSet.ARTRow row in amendmentTable.Rows)
				{
					// In the deleted-records view, added articles are skipped. A modified article
					// whose delete flag is back to 0 has been restored, so it is removed from this
					// view.
					if (deletedRecordsAreShown)
					{
						DataRowState state = row.RowState;

						if (state == DataRowState.Modified)
						{
							// Rows are matched by ARTID. A changed article that is not in the
							// current view, for example one from another group, is ignored.
							DataRow rowInShowArtTable = showArtTable.Rows.Find(new object[]{row.ARTID});

							if (rowInShowArtTable != null)
							{
								rowInShowArtTable.BeginEdit();

								if (row.DELFLAG == 0)
									rowInShowArtTable.Delete();

								rowInShowArtTable.EndEdit();
								sourceHasBeenUpdated = true;
							}
						}
					}
					else
					{
						// In the live view, added articles are appended with their code and name,
						// and modified articles are updated in place or removed. Rows in any other
						// state, such as deleted, are ignored.
						switch (row.RowState)
						{
							// New articles are appended without checking their group, so the
							// caller has to make sure that the changes belong to the group on
							// show.
							case DataRowState.Added :
							{
								DataRow newRowInShowArtTable = showArtTable.NewRow();

								newRowInShowArtTable[ArtArtIdColumnName] = row.ARTID;
								newRowInShowArtTable[ArtArtCodeColumnName] = row.ARTCODE;
								newRowInShowArtTable[ArtArtNameColumnName] = row.ARTNAME;

								showArtTable.Rows.Add(newRowInShowArtTable);

								sourceHasBeenUpdated = true;
								break;
							}
							case DataRowState.Modified :
							{
								DataRow rowInShowArtTable = showArtTable.Rows.Find(new object[]{row.ARTID});

								if (rowInShowArtTable != null)
								{
									rowInShowArtTable.BeginEdit();

									// A delete flag of 0 means the article is still live, so its
									// code and name are copied. Any other value means it was
									// soft-deleted, so it is removed from the live list.
									if (row.DELFLAG == 0)
									{
										rowInShowArtTable[ArtArtCodeColumnName] = row.ARTCODE;
										rowInShowArtTable[ArtArtNameColumnName] = row.ARTNAME;
									}
									else
									{
										rowInShowArtTable.Delete();
									}

									rowInShowArtTable.EndEdit();
									sourceHasBeenUpdated = true;
								}
								break;
							}
						}
					}
				}

				// save data
				if (sourceHasBeenUpdated) showArtTable.AcceptChanges();

				// result
				return sourceHasBeenUpdated;
			}
			catch(Exception exp)
			{
				QuaneRen.Globals.Log.Write(exp, this);
				throw;
			}
		}
		
		
		/// <summary>
		/// Never returns null. Before a load, or after ClearSource, it returns a new empty table
		/// named after the article table, so edits made to that table are not kept.
		/// </summary>
		DataTable INomenclatureFormShowArtDomain.Source
		{
			get
			{
				if (showArtTable == null)
					return new DataTable(ArtTableName);
				else
					return showArtTable;
			}
		}


		string INomenclatureFormShowArtDomain.SourceName
		{
			get
			{
				return ArtTableName;
			}
		}
		

		string INomenclatureFormShowArtDomain.ArtIdColumnName
		{
			get
			{
				return ArtArtIdColumnName;
			}
		}


		string INomenclatureFormShowArtDomain.ArtCodeColumnName
		{
			get
			{
				return ArtArtCodeColumnName;
			}
		}

		
		string INomenclatureFormShowArtDomain.ArtNameColumnName
		{
			get
			{
				return ArtArtNameColumnName;
			}
		}

		#endregion

		#region INomenclatureFormDeleteArtDomain Members

		/// <summary>
		/// Soft-deletes an article and its dependent records. All related live rows are merged into
		/// mainDataSet first, and then every row in the affected mainDataSet tables gets delete
		/// flag 1. Nothing is removed and nothing is written to the database here.
		/// </summary>
		void INomenclatureFormDeleteArtDomain.Delete(int artId)
		{
			message = string.Format("Delete({0})", artId.ToString());
			QuaneRen.Globals.Log.Write(message, QuaneRen.Globals.Log.MessageType.Info, this);

			try
			{
				// информация
				SendInfoEventToInterface(DomainResourceManager.GetString(201));
				
				// загрузить записи
				this.LoadArtRecord(artId);
				this.LoadArtSdeptRecords(artId);
				this.LoadArtModGrpRecords(artId);
				this.LoadArtPrnGrpRecords(artId);
				this.LoadPackRecords(artId);
				// This order matters: the price, external-barcode and hot-key loads collect their
				// pack ids from mainDataSet.PACK, so LoadPackRecords has to merge the article's
				// packs before them.
				this.LoadPackPrcRecords(mainDataSet.PACK);
				this.LoadExbarcRecords(mainDataSet.PACK);
				this.LoadArtHotKeyRecords(mainDataSet.PACK);
				
				// информация
				SendInfoEventToInterface(DomainResourceManager.GetString(202));

				// пометить записи удаленными
				this.DeleteArtRecord(artId);
				// Each of these marks every row held in its shared mainDataSet table, not only the
				// rows for artId, so rows left there from earlier loads would be flagged too.
				// ClearUsedMainDataSetTables empties these tables.
				this.DeleteArtSdeptRecords();
				this.DeleteArtModGrpRecords();
				this.DeleteArtPrnGrpRecords();
				this.DeletePackRecords();
				this.DeletePackPrcRecords();
				this.DeleteExbarcRecords();
				this.DeleteArtHotKeyRecords();
			}
			catch(Exception exp)
			{
				QuaneRen.Globals.Log.Write(exp, this);
				throw;
			}
		}

		#endregion

		#region INomenclatureFormModifyArtDomain

		/// <summary>
		/// Moves an article to another group by loading its live ART row into mainDataSet and
		/// setting GRPID there. If the article is soft-deleted or absent, no row is found and
		/// nothing changes. Unlike the other methods, it writes no Info log entry.
		/// </summary>
		void INomenclatureFormModifyArtDomain.SetGroup(int artId, int grpId)
		{
			try
			{
				// информация
				SendInfoEventToInterface(DomainResourceManager.GetString(201));
				
				this.LoadArtRecord(artId);
				// The article is looked up in mainDataSet after the merge, so an ART row already
				// held there from before is also found and changed.
				MainDataSet.ARTRow art = mainDataSet.ART.FindByARTID(artId);
				if (art != null)
				{
					art.GRPID = grpId;
				}
			}
			catch(Exception exp)
			{
				QuaneRen.Globals.Log.Write(exp, this);
				throw;
			}
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Очистить Источник.
		/// </summary>
		public override void ClearSource()
		{
			// Only the reference is dropped. Source then returns an empty table, and UpdateSource
			// must wait for the next LoadData.
			showArtTable = null;
		}
		
		
		/// <summary>
		/// Очистить все используемые таблицы класса <see cref="MainDataSet"/>.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			// These are the eight tables that Delete and SetGroup fill, so clearing them also
			// throws away any flag changes still pending in them.
			this.mainDataSet.ART.Clear();
			this.mainDataSet.ARTSDEPT.Clear();
			this.mainDataSet.ARTMODGRP.Clear();
			this.mainDataSet.ARTPRNGRP.Clear();
			this.mainDataSet.PACK.Clear();
			this.mainDataSet.EXBARC.Clear();
			this.mainDataSet.PACKPRC.Clear();
			this.mainDataSet.ARTHOTKEY.Clear();
		}

		#endregion

		#region Sevice methods

		/// <summary>
		/// Получить запись ART
		/// </summary>
		/// <param name="artId">
		/// Код</param>
		private void LoadArtRecord(int artId)
		{
			// условие
			string condition = string.Format("{0} = {1} AND {2} = 0",
				ArtArtIdColumnName, artId.ToString(),
				ArtDelflagColumnName);

			// Merge adds the fetched row to the shared mainDataSet. Setting the local variable to
			// null afterwards only releases this method's own reference.
			DataTable table = dbManager.GetDir(ArtTableName, condition, "", "", false);
			mainDataSet.Merge(table);
			table = null;
		}


		/// <summary>
		/// Получить записи ARTSDEPT
		/// </summary>
		/// <param name="artId">
		/// Код</param>
		private void LoadArtSdeptRecords(int artId)
		{
			// условие
			string condition = string.Format("{0} = {1} AND {2} = 0",
				ArtSDeptArtIdColumnName, artId.ToString(),
				ArtSDeptDelflagColumnName);

			DataTable table = dbManager.GetDir(ArtSDeptTableName, condition, "", "", false);
			mainDataSet.Merge(table);
			table = null;
		}


		/// <summary>
		/// Получить записи ARTMODGRP
		/// </summary>
		/// <param name="artId">
		/// Код</param>
		private void LoadArtModGrpRecords(int artId)
		{
			// условие
			string condition = string.Format("{0} = {1} AND {2} = 0",
				ArtModGrpArtIdColumnName, artId.ToString(),
				ArtModGrpDelflagColumnName);

			DataTable table = dbManager.GetDir(ArtModGrpTableName, condition, "", "", false);
			mainDataSet.Merge(table);
			table = null;
		}


		/// <summary>
		/// Получить записи ARTPRNGRP
		/// </summary>
		/// <param name="artId">
		/// Код</param>
		private void LoadArtPrnGrpRecords(int artId)
		{
			// условие
			string condition = string.Format("{0} = {1} AND {2} = 0",
				ArtPrnGrpArtIdColumnName, artId.ToString(),
				ArtPrnGrpDelflagColumnName);

			DataTable table = dbManager.GetDir(ArtPrnGrpTableName, condition, "", "", false);
			mainDataSet.Merge(table);
			table = null;
		}


		/// <summary>
		/// Получить записи PACK
		/// </summary>
		/// <param name="artId">
		/// Код</param>
		private void LoadPackRecords(int artId)
		{
			// условие
			string condition = string.Format("{0} = {1} AND {2} = 0",
				PackArtIdColumnName, artId.ToString(),
				PackDelflagColumnName);

			DataTable table = dbManager.GetDir(PackTableName, condition, "", "", false);
			mainDataSet.Merge(table);
			table = null;
		}


		/// <summary>
		/// Получить записи PACKPRC
		/// </summary>
		/// <param name="packDataTable">
		/// Таблица PACK.</param>
		private void LoadPackPrcRecords(MainDataSet.PACKDataTable packDataTable)
		{
			// проверка
			if (packDataTable.Count == 0) return;

			// Builds an IN list from the pack ids. For example, packs 5 and 7 give "5,7,", the
			// last comma is removed to get "5,7", and the clause becomes IN(5,7). The empty-table
			// check above matters: with no packs there is no comma, LastIndexOf would return -1
			// and Remove would throw.
			string number = "";
			string maximumDelimiter = ",";

			foreach (MainDataSet.PACKRow row in packDataTable.Rows)
			{
				string packId = row.PACKID.ToString();
				number += string.Format("{0}{1}", packId, maximumDelimiter);
			}

			// обрезать последний разделитель
			number = number.Remove(number.LastIndexOf(maximumDelimiter), 1);

			// условие
			number = string.Format("IN({0})", number);
			string condition = string.Format("{0} {1} AND {2} = 0",
				PackPrcPackIdColumnName, number,
				PackPrcDelflagColumnName);

			// Merges the live price rows of all packs now in mainDataSet.PACK, not only the packs
			// of the article being processed.
			DataTable table = dbManager.GetDir(PackPrcTableName, condition, "", "", false);
			mainDataSet.Merge(table);
			table = null;
		}


		/// <summary>
		/// Получить записи EXBARC
		/// </summary>
		/// <param name="packDataTable">
		/// Таблица PACK.</param>
		private void LoadExbarcRecords(MainDataSet.PACKDataTable packDataTable)
		{
			// проверка
			if (packDataTable.Count == 0) return;

			// Same IN-list construction as the price-row load, here applied to the
			// external-barcode table's pack column, and it also depends on mainDataSet.PACK having
			// been filled first.
			string number = "";
			string maximumDelimiter = ",";

			foreach (MainDataSet.PACKRow row in packDataTable.Rows)
			{
				string packId = row.PACKID.ToString();
				number += string.Format("{0}{1}", packId, maximumDelimiter);
			}

			// обрезать последний разделитель
			number = number.Remove(number.LastIndexOf(maximumDelimiter), 1);

			// условие
			number = string.Format("IN({0})", number);
			string condition = string.Format("{0} {1} AND {2} = 0",
				ExbarcPackIdColumnName, number,
				ExbarcDelflagColumnName);

			DataTable table = dbManager.GetDir(ExbarcTableName, condition, "", "", false);
			mainDataSet.Merge(table);
			table = null;
		}

		/// <summary>
		/// Получить записи ARTHOTKEY
		/// </summary>
		/// <param name="packDataTable">
		/// Таблица PACK.</param>
		private void LoadArtHotKeyRecords(MainDataSet.PACKDataTable packDataTable)
		{
			// проверка
			if (packDataTable.Count == 0) return;

			// Same IN-list construction again, this time for hot-key rows keyed by pack id. When
			// there are no packs, no query runs.
			string number = "";
			string maximumDelimiter = ",";

			foreach (MainDataSet.PACKRow row in packDataTable.Rows)
			{
				string packId = row.PACKID.ToString();
				number += string.Format("{0}{1}", packId, maximumDelimiter);
			}

			// обрезать последний разделитель
			number = number.Remove(number.LastIndexOf(maximumDelimiter), 1);

			// условие
			number = string.Format("IN({0})", number);
			string condition = string.Format("{0} {1} AND {2} = 0",
				ArtHotKeyPackIdColumnName, number,
				ArtHotKeyDelflagColumnName);

			DataTable table = dbManager.GetDir(ArtHotKeyTableName, condition, "", "", false);
			mainDataSet.Merge(table);
			table = null;
		}

		
		/// <summary>
		/// Изменить запись ART-удалить запись.
		/// </summary>
		/// <param name="artId">
		/// Id.</param>
		private void DeleteArtRecord(int artId)
		{
			// Only the one article row is flagged. If the row was not loaded because it was
			// already soft-deleted or missing, the call does nothing.
			MainDataSet.ARTRow row = mainDataSet.ART.FindByARTID(artId);

			if (row != null)
			{
				// The value 1 is the same delete flag that the count and load queries exclude when
				// they filter on 0.
				row.DELFLAG = 1; // DELETED
			}
		}


		/// <summary>
		/// Изменить запись ARTSDEPT-удалить запись.
		/// </summary>
		private void DeleteArtSdeptRecords()
		{
			foreach (MainDataSet.ARTSDEPTRow row in mainDataSet.ARTSDEPT)
			{
				row.DELFLAG = 1; // DELETED
			}
		}


		/// <summary>
		/// Изменить запись ARTMODGRP-удалить запись.
		/// </summary>
		private void DeleteArtModGrpRecords()
		{
			foreach (MainDataSet.ARTMODGRPRow row in mainDataSet.ARTMODGRP)
			{
				row.DELFLAG = 1; // DELETED
			}
		}


		/// <summary>
		/// Изменить запись ARTPRNGRP-удалить запись.
		/// </summary>
		private void DeleteArtPrnGrpRecords()
		{
			foreach (MainDataSet.ARTPRNGRPRow row in mainDataSet.ARTPRNGRP)
			{
				row.DELFLAG = 1; // DELETED
			}
		}


		/// <summary>
		/// Изменить запись PACK-удалить запись.
		/// </summary>
		private void DeletePackRecords()
		{
			foreach (MainDataSet.PACKRow row in mainDataSet.PACK)
			{
				row.DELFLAG = 1; // DELETED
			}
		}

		
		/// <summary>
		/// Изменить запись PACKPRC-удалить запись.
		/// </summary>
		private void DeletePackPrcRecords()
		{
			foreach (MainDataSet.PACKPRCRow row in mainDataSet.PACKPRC)
			{
				row.DELFLAG = 1; // DELETED
			}
		}


		/// <summary>
		/// Изменить запись EXBARC-удалить запись.
		/// </summary>
		private void DeleteExbarcRecords()
		{
			foreach (MainDataSet.EXBARCRow row in mainDataSet.EXBARC)
			{
				row.DELFLAG = 1; // DELETED
			}
		}


		/// <summary>
		/// Изменить запись ARTHOTKEY-удалить запись.
		/// </summary>
		private void DeleteArtHotKeyRecords()
		{
			foreach (MainDataSet.ARTHOTKEYRow row in mainDataSet.ARTHOTKEY)
			{
				row.DELFLAG = 1; // DELETED
			}
		}

		#endregion
	}
}
