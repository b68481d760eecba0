using System;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals.UserPermission;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for NomenclatureFormGroupChildDomain.
	/// </summary>
	internal class NomenclatureFormGroupChildDomain : ChildBaseDamain, INomenclatureFormGroupDomain, 
													  INomenclatureFormShowGroupDomain, 
													  INomenclatureFormDeleteGroupDomain
	{
		// переменные для работы с БД
		private DBManager dbManager = null;

		// переменные для работы с таблицами
		private DataTable showGroupTable = null;

		// переменные для работы с полномочиями к создаваемым объектам
		private Permissions permissions = null;

		// вспомогательные переменные
		private string message = null;
		
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="dbManager">Cсылка на класс для работы с БД</param>
		/// <param name="mainDataSet">Ссылка на DataSet</param>
		public NomenclatureFormGroupChildDomain(
			DBManager dbManager, 
			MainDataSet mainDataSet,
			ICurrentSAUserPermissionsDomain userPermissions) : base(mainDataSet)
		{
			this.dbManager	= dbManager;
			// создаем полномочия, которые будут использоваться в полях ввода
			this.permissions = new Permissions(userPermissions, 
				PermissionObject.NOMENCLATURE_GROUP);
			// The table stays null until LoadData has run.
			this.showGroupTable	= null;
		}
		#region Members Of INomenclatureFormGroupDomain
		/// <summary>
		/// Реализация соответствующего метода интерфейса INomenclatureFormGroupDomain
		/// </summary>
		int INomenclatureFormGroupDomain.GetGrpIdByArtId(int artId)
		{
			message = "GetGrpIdByArtId(" + artId.ToString() + ")";
			Log.Write(message, Log.MessageType.StartMethod, this);
			try
			{
				DataTable arts = null;
				try
				{
					// формируем выражение where
					string filter = string.Format("{0} = {1}", ArtArtIdColumnName, artId.ToString());
					// загружаем запись номенклатуры
					arts = this.dbManager.GetDir(ArtTableName, filter, "", "", false);
					// возвращаем значение GRPID 
					if(arts != null && arts.Rows.Count != 0)
					{
						// The cast needs a non-null Int32 value in the column. A DBNull group id
						// throws InvalidCastException.
						return (int)arts.Rows[0][ArtGrpIdColumnName];
					}
					else
					{
						// -1 means no nomenclature record exists for this artId.
						return -1;
					}
				}
				finally
				{
					if(arts != null)
					{
						// Only the rows are emptied; the table is local and is not kept.
						arts.Clear();
					}
				}
			}
			catch(Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}
		/// <summary>
		/// Реализация соответствующего свойства интерфейса INomenclatureFormGroupDomain
		/// </summary>
		IPermissions INomenclatureFormGroupDomain.IPermissions
		{
			get
			{
				return this.permissions;
			}
		}
		#endregion

		#region Members Of INomenclatureFormGroupDomain
		/// <summary>
		/// Реализация соответствующего свойства интерфейса INomenclatureFormGroupDomain
		/// </summary>
		INomenclatureFormShowGroupDomain INomenclatureFormGroupDomain.IShowDomain
		{
			get
			{
				// One instance serves every interface, so the show and delete views share the same
				// state.
				return this;
			}
		}
		/// <summary>
		/// Реализация соответствующего свойства интерфейса INomenclatureFormGroupDomain
		/// </summary>
		INomenclatureFormDeleteGroupDomain INomenclatureFormGroupDomain.IDeleteDomain
		{
			get
			{
				return this;
			}
		}
		#endregion

		#region Members of INomenclatureFormShowGroupDomain
		/// <summary>Загружает записи таблицы GRP из БД
		/// в таблицу этого класса.</summary>
		void INomenclatureFormShowGroupDomain.LoadData()
		{
			Log.Write("LoadData()", Log.MessageType.StartMethod, this);
			try
			{
				// посылаем сообщение о том, что началась процедура обновления
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				// отобразим на форме информационное сообщение
				SendInfoEventToInterface(DomainResourceManager.GetString(150));
				// формируем запрос на загрузку
				string columns = string.Format("{0},{1},{2},{3}", 
					GrpGrpIdColumnName, GrpGrpNameColumnName, GrpParentGrpIdColumnName, GrpDelflagColumnName);
				string query = string.Format("SELECT {0} FROM {1}", columns, GrpTableName);
				// загружаем строки
				this.showGroupTable = null;
				this.showGroupTable = this.dbManager.GetDir(query);
				// Setting the name lets consumers find the table under the GRP table name.
				this.showGroupTable.TableName = GrpTableName;
			}
			catch(Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				// посылаем сообщение о том, что закончилась процедура обновления
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}
		/// <summary>Обнавляет записи таблицы этого класса на основе информации,
		/// хранящейся ModificationManager.</summary>
		/// <returns>Логическое TRUE, если были произведены изменения и FALSE
		/// в противном случае.</returns>
		bool INomenclatureFormShowGroupDomain.UpdateSource()
		{
			Log.Write("UpdateSource()", Log.MessageType.StartMethod, this);
			try
			{
				// логическая переменная, значение которой нужно возвращать
				bool resultFlag = false;
				// GRPDataTable
				MainDataSet.GRPDataTable grpDataTable = null;

				// получаем GRPDataTable с изменениями, сделанными в DataSet
				grpDataTable = (MainDataSet.GRPDataTable)ModificationManager.GetInstance(
					).DataSet.GRP.GetChanges();
				if(grpDataTable == null || grpDataTable.Rows.Count == 0)
				{
					return resultFlag;
				}
				// обрабатываем полученные изменения и вносим их в источник данных
				foreach(MainDataSet.GRPRow grpRow in grpDataTable.Rows)
				{
					// создаем новый объект DataRow
					DataRow row;
					// Only Added and Modified rows are copied. A group removed through DELFLAG
					// stays in the table with its flag updated.
					switch(grpRow.RowState)
					{
						case DataRowState.Added:
							// showGroupTable is null until LoadData has run, so LoadData must come
							// first.
							row = this.showGroupTable.NewRow();
							row[GrpGrpIdColumnName] = grpRow.GRPID;
							row[GrpGrpNameColumnName] = grpRow.GRPNAME;
							if(grpRow.IsPARENTGRPIDNull() == true)
							{
								row[GrpParentGrpIdColumnName] = DBNull.Value;
							}
							else
							{
								row[GrpParentGrpIdColumnName] = grpRow.PARENTGRPID;
							}
							row[GrpDelflagColumnName] = grpRow.DELFLAG;
							this.showGroupTable.Rows.Add(row);
							resultFlag = true;
							break;
						case DataRowState.Modified:
							// Rows.Find needs showGroupTable to have a primary key on the GRPID
							// column, or it throws. A modified group that is not shown yet is
							// added instead of being skipped.
							DataRow findRow = this.showGroupTable.Rows.Find(new object[]{grpRow.GRPID});
							if(findRow == null)
							{
								row = this.showGroupTable.NewRow();
								row[GrpGrpIdColumnName] = grpRow.GRPID;
								row[GrpGrpNameColumnName] = grpRow.GRPNAME;
								if(grpRow.IsPARENTGRPIDNull() == true)
								{
									row[GrpParentGrpIdColumnName] = DBNull.Value;
								}
								else
								{
									row[GrpParentGrpIdColumnName] = grpRow.PARENTGRPID;
								}
								row[GrpDelflagColumnName] = grpRow.DELFLAG;
								this.showGroupTable.Rows.Add(row);
							}
							else
							{
								findRow.BeginEdit();
								findRow[GrpGrpNameColumnName] = grpRow.GRPNAME;
								if(grpRow.IsPARENTGRPIDNull() == true)
								{
									findRow[GrpParentGrpIdColumnName] = DBNull.Value;
								}
								else
								{
									findRow[GrpParentGrpIdColumnName] = grpRow.PARENTGRPID;
								}
								findRow[GrpDelflagColumnName] = grpRow.DELFLAG;
								findRow.EndEdit();
							}
							resultFlag = true;
							break;
					}
				}
	
				// подтверждаем все прошедшие изменения
				if(resultFlag == true)
				{
					// Makes the copied rows Unchanged in showGroupTable. Changes are tracked in
					// ModificationManager's DataSet, so they are not lost here.
					this.showGroupTable.AcceptChanges();
				}
				return resultFlag;
			}
			catch(Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}
		/// <summary>Возвращает объект класса DataSource, в котором
		/// хранятся записи таблицы GRP.</summary>
		DataTable INomenclatureFormShowGroupDomain.Source
		{
			get
			{
				return this.showGroupTable;
			}
		}
		/// <summary>Возвращает имя колонки PARENTGRPID в таблице этого класса.</summary>
		string INomenclatureFormShowGroupDomain.ParentGrpIdColumnName
		{
			get
			{
				return GrpParentGrpIdColumnName;
			}
		}
		/// <summary>Возвращает имя колонки GRPID в таблице этого класса.</summary>
		string INomenclatureFormShowGroupDomain.GrpIdColumnName
		{
			get
			{
				return GrpGrpIdColumnName;
			}
		}
		/// <summary>Возвращает имя колонки GRPNAME в таблице этого класса.</summary>
		string INomenclatureFormShowGroupDomain.GrpNameColumnName
		{
			get
			{
				return GrpGrpNameColumnName;
			}
		}
		/// <summary>Возвращает имя колонки DELFLAG в таблице этого класса.</summary>
		string INomenclatureFormShowGroupDomain.GrpDelflagColumnName
		{
			get
			{
				return GrpDelflagColumnName;
			}
		}
		#endregion

		#region Members of INomenclatureFormDeleteGroupDomain
		/// <summary>Помечает удаленными группу с указанным Id и все её подгруппы.</summary>
		void INomenclatureFormDeleteGroupDomain.Delete(int groupId)
		{
			message = "Delete(" + groupId.ToString() + ")";
			Log.Write(message, Log.MessageType.StartMethod, this);
			try
			{
				// отобразим на форме информационное сообщение
				SendInfoEventToInterface(DomainResourceManager.GetString(151));
				// загружаем удаляемую запись
				LoadGrpRecordIntoMainDataSet(groupId);
				// загружаем подгруппы удаляемой группы
				LoadChildGrpRecordsIntoMainDataSet(groupId);
				// отобразим на форме информационное сообщение
				SendInfoEventToInterface(DomainResourceManager.GetString(152));
				// удаляем группу и подгруппы
				foreach(MainDataSet.GRPRow grp in this.mainDataSet.GRP.Rows)
				{
					// Deletion only sets the flag. Rows stay in GRP, and every row currently in
					// the table is flagged, including any loaded earlier.
					grp.DELFLAG = 1;
				}
			}
			catch(Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}
		#endregion
		#region Members of ChildBaseDamain
		/// <summary>
		/// Переопределение метода родительского класса ChildBaseDamain
		/// </summary>
		public override void ClearSource()
		{
			// Drops the loaded table, so LoadData must run again before UpdateSource or Source.
			this.showGroupTable = null;
		}
		/// <summary>
		/// Переопределение метода родительского класса ChildBaseDamain
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			// Empties the GRP rows that Delete loaded into mainDataSet.
			this.mainDataSet.GRP.Clear();
		}
		#endregion
		/// <summary>Загружает запись таблицы GRP, которая имеет указанный Id</summary>
		/// <param name="groupId">Id группы</param>
		private void LoadGrpRecordIntoMainDataSet(int groupId)
		{
			message = "LoadGrpRecordIntoMainDataSet(" + groupId.ToString() + ")";
			Log.Write(message, Log.MessageType.StartMethod, this);
			// грузим группу с этим Id
			string filter = string.Format("{0} = {1}", GrpGrpIdColumnName, groupId.ToString());
			DataTable dt = this.dbManager.GetDir(GrpTableName, filter, "", "", false);
			mainDataSet.Merge(dt);
		}
		/// <summary>Загружает подгруппы группы, id которой указано в качестве
		/// параметра</summary>
		/// <param name="parentGroupId">Id группы, подгруппы которой должны быть
		/// загружены</param>
		private void LoadChildGrpRecordsIntoMainDataSet(int parentGroupId)
		{
			message = "LoadChildGrpRecordsIntoMainDataSet(" + parentGroupId.ToString() + ")";
			Log.Write(message, Log.MessageType.StartMethod, this);
			// грузим группыы, у которых в столбце PARENTGRPID стоит этот Id
			string filter = string.Format("{0} = {1}", GrpParentGrpIdColumnName, parentGroupId.ToString());
			DataTable dt = this.dbManager.GetDir(GrpTableName, filter, "", "", false);
			// обрабатываем записи и грузим группы,  у которых в столбце PARENTGRPID стоит этот Id
			foreach(DataRow row in dt.Rows)
			{
				int grpId = Convert.ToInt32(row[GrpGrpIdColumnName]);
				// Recursion goes one level deeper per call and stops at groups whose query returns
				// no children. Each level's rows are merged into mainDataSet.
				this.LoadChildGrpRecordsIntoMainDataSet(grpId);
				mainDataSet.Merge(dt);
			}
		}
	}
}
