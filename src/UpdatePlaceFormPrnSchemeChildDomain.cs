using System;
using System.Data;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Домен, управляющий логикой для формы UpdatePlaceForm (sub-часть).
	/// </summary>
	internal class UpdatePlaceFormPrnSchemeChildDomain: ChildBaseDamain,
		IUpdatePlaceFormShowPrnSchemeDomain, IUpdatePlaceFormPrnSchemeDomain
	{
		/// <summary>
		/// This is a standalone table, not part of mainDataSet. Each load replaces the reference,
		/// so callers must read Source again after LoadNotDeletedData.
		/// </summary>
		private DataTable prnSchemeTable;
		private DBManager dbManager;

		/// <summary>
		/// Конструктор класса.
		/// </summary>
		/// <param name="dbManager">Механизм доступа к БД.</param>
		/// <param name="mainDataSet">Основной набор данных.</param>
		public UpdatePlaceFormPrnSchemeChildDomain(DBManager dbManager,
			MainDataSet mainDataSet): base(mainDataSet)
		{
			this.dbManager = dbManager;
			this.prnSchemeTable = new DataTable(PrnSchemeTableName);
		}

		#region IUpdatePlaceFormPrnSchemeDomain Members

		/// <summary>
		/// Возвращает ссылку на домен, отвечающий за отображение печатных схем.
		/// </summary>
		IUpdatePlaceFormShowPrnSchemeDomain IUpdatePlaceFormPrnSchemeDomain.IShowDomain
		{
			get { return this; }
		}

		#endregion

		#region IUpdatePlaceFormShowPrnSchemeDomain Members
		/// <summary>
		/// Загружает все печатные схемы, которые еще не помечены на удаление.
		/// </summary>
		void IUpdatePlaceFormShowPrnSchemeDomain.LoadNotDeletedData()
		{
			// Only the id and name of schemes whose delflag is 0 are selected.
			Log.Write("LoadNotDeletedData()", QuaneRen.Globals.Log.MessageType.Debug, this);
			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(DomainMessageID.LoadingPlacePrnSchemesFeedBack));
				string columnName = String.Format("{0},{1}",
					PrnSchemePrnSchemeIdColumnName, //  название колонки идентификатора печатной схемы
					PrnSchemePrnSchemeNameColumnName // название колонки названия печатной схемы
					);
				string filter = String.Format("{0} = 0", PrnSchemeDelflagColumnName);
				string customCommand = String.Format("SELECT {0} FROM {1} WHERE {2}",
					columnName,
					PrnSchemeTableName,
					filter
					);

				// удаляем все старые записи.
				this.prnSchemeTable.Clear();

				// GetDir returns a new table, which loses the name set in the constructor. The
				// name is set again on the next line.
				this.prnSchemeTable = dbManager.GetDir(customCommand);
				this.prnSchemeTable.TableName = PrnSchemeTableName;
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
			}
		}

		/// <summary>
		/// Возвращает список печатных схем.
		/// </summary>
		DataTable IUpdatePlaceFormShowPrnSchemeDomain.Source
		{
			get { return this.prnSchemeTable; }
		}

		/// <summary>
		/// Возвращает название колонки с идентификаторами печатной схемы.
		/// Это название необходимо для того, чтобы задать его группе колонок,
		/// позволяющих выбирать печатную схему.
		/// </summary>
		string IUpdatePlaceFormShowPrnSchemeDomain.PrnSchemeIdColumnName
		{
			get { return PrnSchemePrnSchemeIdColumnName; }
		}

		/// <summary>
		/// Возвращает название колонки с названиями печатной схемы.
		/// Это название необходимо для того, чтобы задать его группе колонок,
		/// позволяющих выбирать печатную схему.
		/// </summary>
		string IUpdatePlaceFormShowPrnSchemeDomain.PrnSchemeNameColumnName
		{
			get { return PrnSchemePrnSchemeNameColumnName; }
		}

		#endregion

		#region public methods

		/// <summary>
		/// Очищает источник данных.
		/// </summary>
		public override void ClearSource()
		{
			// Empties the current table but keeps it, so Source never returns null here.
			this.prnSchemeTable.Clear();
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
