using System;
using System.Data;

using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	#region Используемые неймспейсы классов доступа
	#endregion Используемые неймспейсы классов доступа

	/// <summary>
	/// Порожденный класс доменной модели обработки объектов
	/// представления для компонента ChooseClntGrpForm::ClntGrpUserControl
	/// </summary>
	internal class ChooseClntGrpChildDomain: ChildBaseDamain, IChooseClntGrpFormClntGrpDomain, IChooseClntGrpFormShowClntGrpDomain
	{
		#region Поля
		/// <summary>
		/// Предоставляет функции методов доступа для работы с базой данных
		/// </summary>
		private DBManager dbManager;
		/// <summary>
		/// Объект, содержащий в себе таблицу источник данных, необходимых для работы
		/// компонента ChooseClntGrpForm::ClntGrpUserControl
		/// </summary>
		private DataTable clntGrpTable;
		#endregion Поля

		#region Конструкторы
		/// <summary>
		/// Создает новый экземпляр класса
		/// </summary>
		/// <param name="dbManager">
		/// Предоставляет функции методов доступа для работы с базой данных
		/// </param>
		/// <param name="mainDataSet"> ссылка на используемый дятасэт</param>
		public ChooseClntGrpChildDomain(DBManager dbManager, MainDataSet mainDataSet): base(mainDataSet)
		{
			this.dbManager = dbManager;

			// The table is created empty and named, so Source and ClearSource work before the
			// first load.
			this.clntGrpTable = new DataTable(ClntGrpTableName);
		}
		#endregion Конструкторы

		#region IChooseClntGrpFormClntGrpDomain Members
		/// <summary>
		/// Возвращает интерфейс для загрузки данных в таблицу отображения
		/// </summary>
		IChooseClntGrpFormShowClntGrpDomain IChooseClntGrpFormClntGrpDomain.IShowDomain
		{
			// The show interface is this same object, so it shares clntGrpTable.
			get{ return this; }
		}

		#endregion

		#region IChooseClntGrpFormShowClntGrpDomain Members
		/// <summary>
		/// Загружает таблицу источник для компонента ChooseClntGrpForm::ClntGrpUserControl
		/// </summary>
		/// <param name="quantity">указывает количество загружаемых строк</param>
		void IChooseClntGrpFormShowClntGrpDomain.LoadNotDeletedData(int quantity)
		{
			string methodCall = String.Format("LoadNotDeletedData({0})", quantity.ToString());
			Log.Write(methodCall, Log.MessageType.Debug, this);

			// The query takes only the id and name columns of groups whose delflag is 0. The SQL
			// text holds no row limit; quantity reaches GetDir as its second argument.
			try
			{
				// сообщение о начале длительной операции
				this.SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				// информационное сообщение
				this.SendInfoEventToInterface(DomainResourceManager.GetString(8300));
				
				// составить запрос выборки
				string queryStr = string.Format("SELECT {1},{2} FROM {3} WHERE {4} = 0",
					quantity.ToString(), ClntGrpClntGrpIdColumnName,
					ClntGrpClntGrpNameColumnName, ClntGrpTableName,
					ClntGrpDelflagColumnName
					);

				// выполнить выборку
				this.clntGrpTable = this.dbManager.GetDir(queryStr, quantity);
				// GetDir returns a new table, so the name is set again after every load. Source
				// references taken before the load still point to the old table.
				this.clntGrpTable.TableName = ClntGrpTableName;
			}
			catch(Exception ex)
			{
				// A bare throw keeps the original stack trace, and the finally block still sends
				// UpdatingWasFinished.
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
		DataTable IChooseClntGrpFormShowClntGrpDomain.Source
		{
			// Before the first load this is the empty table from the constructor.
			get { return this.clntGrpTable; }
		}
		/// <summary>
		/// Возвращает имя первичного ключа загруженной таблицы-источника
		/// </summary>
		string IChooseClntGrpFormShowClntGrpDomain.ClntGrpIdColumnName
		{
			get { return ClntGrpClntGrpIdColumnName; }
		}
		/// <summary>
		/// Возвращает имя колонки, содержащей основное отображаемое значение
		/// </summary>
		string IChooseClntGrpFormShowClntGrpDomain.ClntGrpNameColumnName
		{
			get { return ClntGrpClntGrpNameColumnName; }
		}

		#endregion
		#region Поведение при обработке запросов от родительского класса (Parit)
		/// <summary>
		/// Очищает внутреннее состояние для встраиваемого компонента
		/// ChooseClntGrpForm::ClntGrpUserControl
		/// </summary>
		public override void ClearSource()
		{
			// Empties the current table in place; the reference and its TableName stay as they
			// are.
			this.clntGrpTable.Clear();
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
