using System;
using System.Data;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for PropertyGrpFormPropertyGrpChildDomain.
	/// </summary>
	internal class ChoosePropertyGrpFormPropertyGrpChildDomain : ChildBaseDamain, IChoosePropertyGrpFormPropertyGrpDomain, 
																 IChoosePropertyGrpFormShowPropertyGrpDomain
	{
		// ссылка на класс , осущесвляющий доступ к БД
		DBManager dbManager = null;
		// таблица, которая возвращается сервером
		DataTable propertyGrpTable = null;

		public ChoosePropertyGrpFormPropertyGrpChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
		{
			this.dbManager = dbManager;
			// The table starts empty and named, so Source and ClearSource work before any load.
			this.propertyGrpTable = new DataTable(PropertyGrpTableName);
		}

		#region Members of IChoosePropertyGrpFormPropertyGrpDomain
		int IChoosePropertyGrpFormPropertyGrpDomain.GetQuantityOfPropertyGrpRecords(bool loadDeletedRecords, string nameChars)
		{
			// A null nameChars logs as empty through concatenation. Trim then throws inside the
			// try, where it is logged and rethrown.
			Log.Write("GetQuantityOfPropertyGrpRecords(" + loadDeletedRecords.ToString() + "," + nameChars + ")", Log.MessageType.StartMethod, this);
			try
			{
				// предобработка данных
				nameChars = nameChars.Trim();
				// Trimming comes first, so whitespace-only input becomes empty and the name
				// condition is dropped. Doubling quotes keeps the text inside the literal: a'b
				// becomes a''b.
				nameChars = nameChars.Replace("'", "''");
				// 1 selects only deleted groups and 0 only not-deleted ones; the two are never
				// returned together.
				int delflag = (loadDeletedRecords == true) ? 1 : 0;
				// формируем sql-выражение
				string filter;
				if(nameChars.Length == 0)
				{
					filter = string.Format("{0} = {1}", PropertyGrpDelflagColumnName, delflag.ToString());
				}
				else
				{
					// This is a prefix match: "ab" gives LIKE 'ab%'. Percent signs and underscores
					// typed into nameChars are not escaped, so they keep their LIKE meaning.
					filter = string.Format("{0} = {1} AND {2} LIKE '{3}%'", 
						PropertyGrpDelflagColumnName, delflag, PropertyGrpPropertyGrpNameColumnName, nameChars);
				}
				// Built from the same filter as LoadData, so this count equals what LoadData would
				// return without the quantity limit.
				string query = string.Format("SELECT COUNT(*) FROM {0} WHERE {1}", PropertyGrpTableName, filter);
				// загружаем записи из БД
				return Convert.ToInt32(this.dbManager.GetScalar(query));
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
		}
		#endregion
		#region Members of IChoosePropertyGrpFormShowPropertyGrpDomain
		IChoosePropertyGrpFormShowPropertyGrpDomain IChoosePropertyGrpFormPropertyGrpDomain.IShowDomain
		{
			get
			{
				return this;
			}
		}
		/// <summary>Загружает первые quantity записей.</summary>
		/// <param name="showDeletedRecords">если TRUE, то загружаются удаленные
		/// группы свойств, иначе загружаются неудаленные группы свойств.</param>
		/// <param name="nameChars">группа символов, с которых должны начинаться загружаемые
		/// группы</param>
		int IChoosePropertyGrpFormShowPropertyGrpDomain.LoadData(int quantity, bool showDeletedRecords, string nameChars)
		{
			// A null nameChars logs as empty here. It then throws at Trim after UpdatingWasStarted
			// has been sent; the finally block sends UpdatingWasFinished.
			Log.Write("LoadData(" + quantity.ToString() + "," + showDeletedRecords.ToString() + "," + nameChars + ")", Log.MessageType.StartMethod, this);
			try
			{
				// посылаем сообщение о том, что началась процедура обновления
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				// отобразим на форме информационное сообщение
				SendInfoEventToInterface(DomainResourceManager.GetString(7750));
				// предобработка данных
				nameChars = nameChars.Trim();
				// Same preprocessing as GetQuantityOfPropertyGrpRecords. The two must stay
				// identical, or the count and the loaded rows will disagree.
				nameChars = nameChars.Replace("'", "''");
				int delflag = (showDeletedRecords == true) ? 1 : 0;
				// формируем sql-выражение
				string filter;
				if(nameChars.Length == 0)
				{
					filter = string.Format("{0} = {1}", PropertyGrpDelflagColumnName, delflag.ToString());
				}
				else
				{
					filter = string.Format("{0} = {1} AND {2} LIKE '{3}%'", 
						PropertyGrpDelflagColumnName, delflag, PropertyGrpPropertyGrpNameColumnName, nameChars);
				}
				// There is no ORDER BY, so the order of rows, and which ones fall within quantity,
				// is decided by the server.
				string query = string.Format("SELECT * FROM {1} WHERE {2}", quantity.ToString(), PropertyGrpTableName, filter);
				// загружаем записи из БД
				this.propertyGrpTable = this.dbManager.GetDir(query, quantity);
				// GetDir returns a new table, so the name is set again. Source references taken
				// earlier keep the previous rows.
				this.propertyGrpTable.TableName = PropertyGrpTableName;
				// возвращем количество записей, которое было загружено
				return this.propertyGrpTable.Rows.Count;
			}
			catch(Exception ex)
			{
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				// посылаем сообщение о том, что закончилась процедура обновления
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}
		/// <summary>Возвращает ссылку на экзепляр класса DataTable, в котором
		/// хранятся загруженные группы свойств.</summary>
		DataTable IChoosePropertyGrpFormShowPropertyGrpDomain.Source
		{
			get
			{
				return this.propertyGrpTable;
			}
		}
		/// <summary>Имя колонки PROPERTYGRPID в таблице этого класса.</summary>
		string IChoosePropertyGrpFormShowPropertyGrpDomain.PropertyGrpIdColumnName
		{
			get
			{
				return PropertyGrpPropertyGrpIdColumnName;
			}
		}
		/// <summary>Имя колонки PROPERTYGRPNAME в таблице этого класса.</summary>
		string IChoosePropertyGrpFormShowPropertyGrpDomain.PropertyGrpNameColumnName
		{
			get
			{
				return PropertyGrpPropertyGrpNameColumnName;
			}
		}
		/// <summary>Имя колонки DELFLAG в таблице этого класса.</summary>
		string IChoosePropertyGrpFormShowPropertyGrpDomain.DelflagColumnName
		{
			get
			{
				return PropertyGrpDelflagColumnName;
			}
		}
		#endregion

		#region Members of ChildBaseDamain
		/// <summary>Переопределяет метод родительского класса ChildBaseDamian</summary>
		public override void ClearSource()
		{
			// Clears in place; the table stays the same instance and keeps its name.
			this.propertyGrpTable.Clear();
		}
		/// <summary>Пререопределяет метод родительского класса ChildBaseDamain</summary>
		public override void ClearUsedMainDataSetTables()
		{
			// ничего не делаем, т.к. даный класс ничего в MainDataSet не добавляет и не удаляет
		}
		#endregion
	}
}
