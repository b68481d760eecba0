using System;
using System.Data;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	#region Используемые неймспейсы классов доступа
	#endregion Используемые неймспейсы классов доступа

	/// <summary>
	/// Класс доменной модели обработки объектов
	/// представления для компонента ChooseDiscountArtForm::DiscountArtUserControl
	/// </summary>
	internal class ChooseDiscountArtChildDomain: ChildBaseDamain, IChooseDiscountArtFormDiscountArtDomain, IChooseDiscountArtFormShowDiscountArtDomain
	{
		#region Поля
		/// <summary>
		/// Предоставляет функции методов доступа для работы с базой данных
		/// </summary>
		private DBManager dbManager;
		/// <summary>
		/// Объект, содержащий в себе таблицу источник данных, необходимых для работы
		/// компонента ChooseDiscountArtForm::DiscountArtUserControl
		/// </summary>
		private DataTable discountArtTable;
		#endregion Поля

		#region Конструкторы
		/// <summary>
		/// Создает новый экземпляр класса
		/// </summary>
		/// <param name="dbManager">
		/// Предоставляет функции методов доступа для работы с базой данных
		/// </param>
		/// <param name="mainDataSet"> ссылка на используемый дятасэт</param>
		public ChooseDiscountArtChildDomain(DBManager dbManager, MainDataSet mainDataSet): base(mainDataSet)
		{
			this.dbManager = dbManager;

			// The table is created empty under DiscOfferTableName, so Source and ClearSource work
			// before any load.
			this.discountArtTable = new DataTable(DiscOfferTableName);
		}
		#endregion Конструкторы

		#region IChooseDiscountArtFormDiscountArtDomain Members
		/// <summary>
		/// Возвращает интерфейс для загрузки данных в таблицу отображения
		/// </summary>
		IChooseDiscountArtFormShowDiscountArtDomain IChooseDiscountArtFormDiscountArtDomain.IShowDomain
		{
			// The show interface is this same object, so it reads and replaces discountArtTable.
			get{ return this; }
		}

		#endregion

		#region IChooseDiscountArtFormShowDiscountArtDomain Members
		/// <summary>
		/// Загружает таблицу источник для компонента ChooseDiscountArtForm::DiscountArtUserControl
		/// </summary>
		/// <param name="quantity">указывает количество загружаемых строк</param>
		void IChooseDiscountArtFormShowDiscountArtDomain.LoadNotDeletedData(int quantity)
		{
			string methodCall = String.Format("LoadNotDeletedData({0})", quantity.ToString());
			Log.Write(methodCall, Log.MessageType.Debug, this);

			// Only the id and name columns of discount offers with delflag 0 are selected. There
			// is no ORDER BY and no limit in the SQL; quantity is passed to GetDir.
			try
			{
				// сообщение о начале длительной операции
				this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				// информационное сообщение
				this.SendInfoEventToInterface(DomainResourceManager.GetString(8300));
				
				// составить запрос выборки
				string queryStr = string.Format("SELECT {1},{2} FROM {3} WHERE {4} = 0",
					quantity.ToString(), DiscOfferDiscOfferIdColumnName,
					DiscOfferDiscOfferNameColumnName, DiscOfferTableName,
					DiscOfferDelflagColumnName
					);

				// выполнить выборку
				this.discountArtTable = this.dbManager.GetDir(queryStr, quantity);
				// GetDir hands back a new table, so its name is set again here. A Source taken
				// earlier keeps the table from the previous load.
				this.discountArtTable.TableName = DiscOfferTableName;
			}
			catch(Exception ex)
			{
				// Logged, then rethrown with a bare throw so the stack trace survives. The finally
				// block still sends UpdatingWasFinished.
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
		DataTable IChooseDiscountArtFormShowDiscountArtDomain.Source
		{
			// Returns whatever table the last successful load assigned; a failed load leaves the
			// previous one in place.
			get { return this.discountArtTable; }
		}
		/// <summary>
		/// Возвращает имя первичного ключа загруженной таблицы-источника
		/// </summary>
		string IChooseDiscountArtFormShowDiscountArtDomain.DiscOfferIdColumnName
		{
			get { return DiscOfferDiscOfferIdColumnName; }
		}
		/// <summary>
		/// Возвращает имя колонки, содержащей основное отображаемое значение
		/// </summary>
		string IChooseDiscountArtFormShowDiscountArtDomain.DisckOfferNameColumnName
		{
			get { return DiscOfferDiscOfferNameColumnName; }
		}
		#endregion

		#region Поведение при обработке запросов от родительского класса (Parit)
		/// <summary>
		/// Очищает внутреннее состояние для встраиваемого компонента
		/// ChooseDiscountArtForm::DiscountArtUserControl
		/// </summary>
		public override void ClearSource()
		{
			// Clears rows in place, so the reference held through Source is emptied too.
			this.discountArtTable.Clear();
		}
		/// <summary>
		/// Очищает таблицы использующие данные, для которых могут произойти изменения
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
		}

		#endregion
	}
}
