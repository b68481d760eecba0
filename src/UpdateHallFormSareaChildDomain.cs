using System;
using System.Data;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Домен, управляющий логикой для формы UpdateHallForm в отношении 
	/// площадок.
	/// </summary>
	internal class UpdateHallFormSareaChildDomain : ChildBaseDamain,
		IUpdateHallFormShowSareaDomain, IUpdateHallFormSareaDomain
	{
		/// <summary>
		/// Filled by LoadNotDeletedData; mainDataSet is never touched, which is why
		/// ClearUsedMainDataSetTables is empty.
		/// </summary>
		private DataTable sareaTable;
		private DBManager dbManager;

		/// <summary>
		/// Конструктор домена.
		/// </summary>
		/// <param name="dbManager">МЕханизм доступа к БД.</param>
		/// <param name="mainDataSet">Основной набор данных.</param>
		public UpdateHallFormSareaChildDomain(DBManager dbManager,
			MainDataSet mainDataSet): base(mainDataSet)
		{
			this.dbManager = dbManager;
			// Created empty so Source is non-null before the first load.
			sareaTable = new DataTable(SareaTableName);
		}

		#region IUpdateHallFormSareaDomain Members

		/// <summary>
		/// Возвращает ссылку на домен, управляющий отображением существующих
		/// площадок.
		/// </summary>
		IUpdateHallFormShowSareaDomain IUpdateHallFormSareaDomain.IShowDomain
		{
			get { return this; }
		}

		#endregion

		#region IUpdateHallFormShowSareaDomain Members

		/// <summary>
		/// Загружает все площадки, которые еще не помечены на удаление.
		/// </summary>
		void IUpdateHallFormShowSareaDomain.LoadNotDeletedData()
		{
			Log.Write("LoadNotDeletedData()", QuaneRen.Globals.Log.MessageType.Debug, this);
			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
                SendInfoEventToInterface(DomainResourceManager.GetString(DomainMessageID.LoadingSareasFeedBack));
				// Only the id and name columns are selected, since the grid binds just these two.
				string columnName = String.Format("{0},{1}",
					SareaSareaIdColumnName, //  название колонки идентификатора площадки
					SareaSareaNameColumnName // название колонки названия площадки
					);
				// Rows whose delete flag is not 0 are left out.
				string filter = String.Format("{0} = 0", SareaDelflagColumnName);
				string customCommand = String.Format("SELECT {0} FROM {1} WHERE {2}",
					columnName,
					SareaTableName,
					filter
					);

				// удаляем все старые записи.
				this.sareaTable.Clear();

				// Replaces the table reference, so grids must rebind to Source after each load.
				// The old table was emptied just above.
				this.sareaTable = dbManager.GetDir(customCommand);
				// The table built from a raw command is renamed so it carries the same name as the
				// table set in the constructor.
				this.sareaTable.TableName = SareaTableName;
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				// Sent from finally so the interface always gets the finished event, even when
				// loading throws.
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}

		/// <summary>
		/// Сурс данных, который используется в гриде на форме UpdateHallForm
		/// для отображения списка площадок.
		/// </summary>
		DataTable IUpdateHallFormShowSareaDomain.Source
		{
			get { return this.sareaTable; }
		}

		/// <summary>
		/// Возвращает название колонки с идентификаторами площадок.
		/// Это название необходимо для того, чтобы задать его группе колонок,
		/// позволяющих выбирать площадку.
		/// </summary>
		string IUpdateHallFormShowSareaDomain.SareaIdColumnName
		{
			get { return SareaSareaIdColumnName; }
		}

		/// <summary>
		/// Возвращает название колонки с названиями площадок.
		/// Это название необходимо для того, чтобы задать его группе колонок,
		/// позволяющих выбирать площадку.
		/// </summary>
		string IUpdateHallFormShowSareaDomain.SareaNameColumnName
		{
			get { return SareaSareaNameColumnName; }
		}

		#endregion

		#region public methods

		/// <summary>
		/// Очищает источник данных.
		/// </summary>
		public override void ClearSource()
		{
			this.sareaTable.Clear();
		}

		/// <summary>
		/// Очищает используемые в домене наборы данных.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
		}

		#endregion
	}
}
