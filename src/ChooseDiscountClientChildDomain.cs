using System;
using System.Data;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	#region Используемые неймспейсы классов доступа
	#endregion Используемые неймспейсы классов доступа

	/// <summary>
	/// Класс доменной модели обработки объектов
	/// представления для компонента ChooseDiscountClientForm::DiscountClientUserControl
	/// </summary>
	internal class ChooseDiscountClientChildDomain: ChildBaseDamain, IChooseDiscountClientFormDiscountClientDomain, IChooseDiscountClientFormShowDiscountClientDomain
	{
		#region Поля
		/// <summary>
		/// Предоставляет функции методов доступа для работы с базой данных
		/// </summary>
		private DBManager dbManager;
		/// <summary>
		/// Объект, содержащий в себе таблицу источник данных, необходимых для работы
		/// компонента ChooseDiscountClientForm::DiscountClientUserControl
		/// </summary>
		private DataTable discountClientTable;
		#endregion Поля

		#region Конструкторы
		/// <summary>
		/// Создает новый экземпляр класса
		/// </summary>
		/// <param name="dbManager">
		/// Предоставляет функции методов доступа для работы с базой данных
		/// </param>
		/// <param name="mainDataSet"> ссылка на используемый дятасэт</param>
		public ChooseDiscountClientChildDomain(DBManager dbManager, MainDataSet mainDataSet): base(mainDataSet)
		{
			this.dbManager = dbManager;

			// The empty table is named DiscTableName up front, so Source and ClearSource can be
			// used before LoadNotDeletedData.
			this.discountClientTable = new DataTable(DiscTableName);
		}
		#endregion Конструкторы
		#region IChooseDiscountClientFormDiscountClientDomain Members
		/// <summary>
		/// Возвращает интерфейс для загрузки данных в таблицу отображения
		/// </summary>
		IChooseDiscountClientFormShowDiscountClientDomain IChooseDiscountClientFormDiscountClientDomain.IShowDomain
		{
			// The show interface is this same object, so it shares discountClientTable.
			get{ return this; }
		}
		#endregion
		#region IChooseDiscountClientFormShowDiscountClientDomain Members
		/// <summary>
		/// Загружает таблицу источник для компонента ChooseDiscountClientForm::DiscountClientUserControl
		/// </summary>
		/// <param name="quantity">указывает количество загружаемых строк</param>
		void IChooseDiscountClientFormShowDiscountClientDomain.LoadNotDeletedData(int quantity)
		{
			string methodCall = String.Format("LoadNotDeletedData({0})", quantity.ToString());
			Log.Write(methodCall, Log.MessageType.Debug, this);

			// Selects the id and name of discounts whose delflag is 0. The SQL carries no row
			// limit and no ordering; the limit is quantity, given to GetDir.
			try
			{
				// сообщение о начале длительной операции
				this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				// информационное сообщение
				this.SendInfoEventToInterface(DomainResourceManager.GetString(8300));
				
				// составить запрос выборки
				string queryStr = string.Format("SELECT {1},{2} FROM {3} WHERE {4} = 0",
					quantity.ToString(), DiscDiscIdColumnName,
					DiscDiscNameColumnName, DiscTableName,
					DiscDelflagColumnName
					);

				// выполнить выборку
				this.discountClientTable = this.dbManager.GetDir(queryStr, quantity);
				// Every load replaces the table with the one from GetDir, so the name is assigned
				// again. Earlier Source references keep the old rows.
				this.discountClientTable.TableName = DiscTableName;
			}
			catch(Exception ex)
			{
				// The bare throw keeps the stack trace; UpdatingWasFinished is still sent from the
				// finally block.
				Log.Write(ex, this);
				throw;
			}
			finally
			{
				// сообщение о окончании длительной операции
				this.SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}
		/// <summary>
		/// Возвращает загруженную таблицу-источник
		/// </summary>
		DataTable IChooseDiscountClientFormShowDiscountClientDomain.Source
		{
			// Before the first load this is the empty table made in the constructor. After a
			// failed load it is the previous table.
			get { return this.discountClientTable; }
		}
		/// <summary>
		/// Возвращает имя первичного ключа загруженной таблицы-источника
		/// </summary>
		string IChooseDiscountClientFormShowDiscountClientDomain.DiscIdColumnName
		{
			get { return DiscDiscIdColumnName; }
		}
		/// <summary>
		/// Возвращает имя колонки, содержащей основное отображаемое значение
		/// </summary>
		string IChooseDiscountClientFormShowDiscountClientDomain.DisckNameColumnName
		{
			get { return DiscDiscNameColumnName; }
		}
		#endregion
		#region Поведение при обработке запросов от родительского класса (Parit)
		/// <summary>
		/// Очищает внутреннее состояние для встраиваемого компонента
		/// ChooseDiscountClientForm::DiscountClientUserControl
		/// </summary>
		public override void ClearSource()
		{
			// Clears in place; any caller holding this table sees it emptied.
			this.discountClientTable.Clear();
		}
		/// <summary>
		/// Очищает таблицы использующие данные, для которых могут произойти изменения
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
		}
		#endregion Поведение при обработке запросов от родительского класса (Parit)
	}
}
