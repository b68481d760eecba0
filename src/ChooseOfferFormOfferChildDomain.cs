using System;
using System.Data;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for OfferFormOfferChildDomain.
	/// </summary>
	internal class ChooseOfferFormOfferChildDomain : ChildBaseDamain, IChooseOfferFormOfferDomain,
														  IChooseOfferFormShowOfferDomain
	{
		// таблица, в которой храняться загруженные из БД данные
		private DataTable offerDataTable = null;
		// ссылка на класс, осуществляющий доступ к БД
		private DBManager dbManager = null;
		// вспомогательные переменные
		private string message = null;

		public ChooseOfferFormOfferChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
		{
			this.dbManager		= dbManager;
			// The table starts empty and named, so Source and ClearSource work before LoadData.
			this.offerDataTable = new DataTable(OfferTableName);
		}
		#region Members of IOfferFormOfferDomain
		/// <summary>Реализация свойства IShow интерфейса IOfferFormOfferDomain</summary>
		IChooseOfferFormShowOfferDomain IChooseOfferFormOfferDomain.IShow
		{
			get
			{
				// The show interface is this same object and shares offerDataTable.
				return this;
			}
		}
		/// <summary>Возвращает общее количество записей, которые
		/// удовлетворяют параметру filter.</summary>
		/// <param name="filter">Фильтр для выборки записей из БД</param>
		int IChooseOfferFormOfferDomain.GetNumberOfOfferRecords(string filter)
		{
			// String concatenation turns a null filter into nothing in the log. The Trim below
			// then throws inside the try, so that error is logged and rethrown.
			this.message = "GetNumberOfOfferRecords(" + filter + ")";
			Log.Write(this.message, Log.MessageType.StartMethod, this);
			try
			{
				string query = string.Format("SELECT COUNT(*) FROM {0}", OfferTableName);
				// A blank or whitespace-only filter counts every row in the offer table; otherwise
				// filter is appended as a bare condition.
				if(filter.Trim().Length != 0)
					query += " WHERE " + filter;
				return Convert.ToInt32(this.dbManager.GetScalar(query));
			}
			catch(Exception e)
			{
				Log.Write(e, this);
				throw;
			}
		}
		#endregion
		#region Members of IOfferFormShowOfferDomain
		/// <summary>Загружает первые count записей акций, которые
		/// удовлетворяют параметру filter.</summary>
		/// <param name="filter">Фильтр для выборки записей из БД</param>
		/// <param name="count">Количество первых записей из БД</param>
		int IChooseOfferFormShowOfferDomain.LoadData(int count, string filter)
		{
			// A null filter logs as empty. filter.Trim() then throws after UpdatingWasStarted, and
			// the finally block still sends UpdatingWasFinished.
			this.message = "LoadData(" + count.ToString() + "," + filter + ")";
			Log.Write(this.message, Log.MessageType.StartMethod, this);
			try
			{
				// посылаем сообщение о том, что началась процедура обновления
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				// отобразим на форме информационное сообщение
				SendInfoEventToInterface(DomainResourceManager.GetString(900));
				
				// загружаем данные
				string query;
				if(filter.Trim().Length == 0)
				{
					// Rows whose manual column is 1 are always excluded. Under SQL comparison
					// rules, rows where that column is NULL fail "<> 1" and are excluded too.
					query = string.Format("SELECT * FROM {1} WHERE {2} <> 1 ORDER BY {3}", count.ToString(),
						OfferTableName, this.OfferOfferManualColumnName, this.OfferOfferNameColumnName);
				}
				else
				{
					// The filter is ANDed after the manual-column condition, so it must be a
					// complete condition by itself. Rows are ordered by offer name in both
					// branches.
					query = string.Format("SELECT * FROM {1} WHERE {2} <> 1 AND {3} ORDER BY {4}",
						count.ToString(), OfferTableName, this.OfferOfferManualColumnName, filter,
						this.OfferOfferNameColumnName);
				}
				// GetDir returns a new table; Source references taken earlier keep the previous
				// rows. The name is reset because the returned table carries its own.
				this.offerDataTable = this.dbManager.GetDir(query, count);
				this.offerDataTable.TableName = OfferTableName;
				// возвращаем общее количество загруженных записей из БД
				return this.offerDataTable.Rows.Count;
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
		/// <summary>Возвращает ссылку на экземпляр класса DataTable, 
		/// в котором хранятся загруженные записи.</summary>
		DataTable IChooseOfferFormShowOfferDomain.Source
		{
			get
			{
				return this.offerDataTable;
			}
		}
		/// <summary>Имя столбца OFFERID в таблице этого класса.</summary>
		string IChooseOfferFormShowOfferDomain.OfferOfferIdColumnName
		{
			get
			{
				return OfferOfferIdColumnName;
			}
		}
		/// <summary>Имя столбца DISCOFFERID в таблице этого класса.</summary>
		string IChooseOfferFormShowOfferDomain.OfferDiscOfferIdColumnName
		{
			get
			{
				return OfferDiscOfferIdColumnName;
			}
		}
		/// <summary>Имя столбца BONUSOFFERID в таблице этого класса.</summary>
		string IChooseOfferFormShowOfferDomain.OfferBonusOfferIdColumnName
		{
			get
			{
				return OfferBonusOfferIdColumnName;
			}
		}
		/// <summary>Имя столбца OFFERNAME в таблице этого класса.</summary>
		string IChooseOfferFormShowOfferDomain.OfferOfferNameColumnName
		{
			get
			{
				return OfferOfferNameColumnName;
			}
		}
		/// <summary>Имя столбца AUTOASSIGN в таблице этого класса.</summary>
		string IChooseOfferFormShowOfferDomain.OfferAutoAssignColumnName
		{
			get
			{
				return OfferOfferAutoAssignColumnName;
			}
		}
		/// <summary>Имя столбца OFFERCODE в таблице этого класса.</summary>
		string IChooseOfferFormShowOfferDomain.OfferCodeColumnName
		{
			get
			{
				return OfferOfferCodeColumnName;
			}
		}
		/// <summary>Имя столбца DELFLAG в таблице этого класса.</summary>
		string IChooseOfferFormShowOfferDomain.OfferDelflagColumnName
		{
			get
			{
				return OfferDelflagColumnName;
			}
		}
		#endregion
		#region Members of ChildBaseDamain
		/// <summary>
		/// Переопределение метода родительского класса ChildBaseDamain
		/// </summary>
		public override void ClearSource()
		{
			// Empties the current table in place without replacing it.
			this.offerDataTable.Clear();
		}
		/// <summary>
		/// Переопределение метода родительского класса ChildBaseDamain
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			// ничего не делаем, т.к. даный класс ничего в MainDataSet не добавляет и не удаляет
		}
		#endregion
	}
}
