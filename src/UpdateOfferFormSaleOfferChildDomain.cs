using System;
using System.Data;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for OfferFormSaleOfferChildDomain.
	/// </summary>
	internal class UpdateOfferFormSaleOfferChildDomain : ChildBaseDamain, IUpdateOfferFormSaleOfferDomain,
														 IUpdateOfferFormShowSaleOfferDomain
	{
		// переменные для работы с БД
		private DBManager	dbManager			= null;
		// переменные для работы со скидками
		private DataTable	saleOfferTable		= null;

		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="dbManager">Cсылка на класс для работы с БД</param>
		/// <param name="mainDataSet">Ссылка на DataSet</param>
		public UpdateOfferFormSaleOfferChildDomain(DBManager dbManager, MainDataSet mainDataSet) : base(mainDataSet)
		{
			// The table starts empty and named, so that Source and ClearSource work before the
			// first load.
			this.dbManager			= dbManager;
			this.saleOfferTable		= new DataTable(SaleOfferTableName);
		}
		#region Members of IUpdateOfferFormSaleOfferDomain
		/// <summary>
		/// Реализация свойства IShow интерфейса
		/// IOfferFormSaleOfferDomain
		/// </summary>
		IUpdateOfferFormShowSaleOfferDomain IUpdateOfferFormSaleOfferDomain.IShow
		{
			get
			{
				return this;
			}
		}
		#endregion
		#region Members of IUpdateOfferFormShowSaleOfferDomain
		/// <summary>Загружает записи из таблицы SALEOFFER, у которых
		/// столбец DELFLAG имеет значение равное 0(не удаленная).
		/// Записи хранятся в экземпляре класса DataTable. 
		/// Для получения ссылки на экземпляр класса DataTable
		/// воспользуйтесь свойством Source.</summary>
		/// <param name="count">количество первых записей,
		/// которое выбирается из БД - например, первые 30 записей,
		/// если 30-ть равно count</param>
		void IUpdateOfferFormShowSaleOfferDomain.LoadNotDeletedData(int count)
		{
			Log.Write("LoadNotDeletedData()", Log.MessageType.StartMethod, this);
			// The finished event is sent in finally, so the interface gets it even when the query
			// throws. The exception is logged and rethrown.
			try
			{
				// посылаем сообщение о том, что началась процедура обновления
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				// отобразим на форме информационное сообщение
				SendInfoEventToInterface(DomainResourceManager.GetString(859));
				// Only the id and name columns are selected, matching the two column-name
				// properties below.
				string columns = string.Format("{0},{1}", SaleOfferSaleOfferIdColumnName,
					SaleOfferSaleOfferNameColumnName);
				string filter = string.Format("{0} = 0", SaleOfferDelflagColumnName);
				string query = string.Format("SELECT {1} FROM {2} WHERE {3}",
					count.ToString(), columns, SaleOfferTableName, filter);
				// загружаем записи
				saleOfferTable = dbManager.GetDir(query, count);
			}
			catch (Exception ex)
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
		/// <summary>Возвращает ссылку на экземпляр класса DataTable, 
		/// в котором хранятся загруженные записи.</summary>
		DataTable IUpdateOfferFormShowSaleOfferDomain.Source
		{
			get
			{
				return this.saleOfferTable;
			}
		}
		/// <summary>Имя столбца SALEOFFERID в таблице этого класса.</summary>
		string IUpdateOfferFormShowSaleOfferDomain.SaleOfferIdColumnName
		{
			get
			{
				// The name comes from the typed SALEOFFER schema, not from the loaded table, so it
				// has to match the column selected in LoadNotDeletedData.
				return this.mainDataSet.SALEOFFER.SALEOFFERIDColumn.ColumnName;
			}
		}
		/// <summary>Имя столбца SALEOFFERNAME в таблице этого класса.</summary>
		string IUpdateOfferFormShowSaleOfferDomain.SaleOfferNameColumnName
		{
			get
			{
				return this.mainDataSet.SALEOFFER.SALEOFFERNAMEColumn.ColumnName;
			}
		}
		#endregion
		#region Members of ChildBaseDamain
		/// <summary>
		/// Переопределение метода родительского класса ChildBaseDamain
		/// </summary>
		public override void ClearSource()
		{
			// Clear drops the rows but keeps the table object and its columns. After the next
			// load, Source points at the newly returned table instead.
			this.saleOfferTable.Clear();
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
