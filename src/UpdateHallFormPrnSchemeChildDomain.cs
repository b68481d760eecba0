using System;
using System.Data;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{	/// <summary>
	/// Домен, управляющий логикой для формы UpdateHallForm (sub-часть).
	/// Отвечает за отображение существующих печатных схем.
	/// </summary>
	internal class UpdateHallFormPrnSchemeChildDomain: ChildBaseDamain,
		IUpdateHallFormPrnSchemeDomain, IUpdateHallFormShowPrnSchemeDomain
	{
		/// <summary>
		/// Loaded schemes live in this domain's own table, never in mainDataSet, so
		/// ClearUsedMainDataSetTables has nothing to clear.
		/// </summary>
		private DBManager dbManager;
		private DataTable prnSchemeTable;

		/// <summary>
		/// Конструктор домена.
		/// </summary>
		/// <param name="dbManager">Менеджер доступа к БД.</param>
		/// <param name="mainDataSet">Основной набор данных.</param>
		public UpdateHallFormPrnSchemeChildDomain (DBManager dbManager,
			MainDataSet mainDataSet): base(mainDataSet)
		{
			this.dbManager = dbManager;
			// Created empty so Source is non-null before the first load.
			this.prnSchemeTable = new DataTable(PrnSchemeTableName);
		}

		#region IUpdateHallFormPrnSchemeDomain Members

		/// <summary>
		/// Возвращает ссылку на домен, отвечающий за отображение
		/// существующих печатных схем.
		/// </summary>
		IUpdateHallFormShowPrnSchemeDomain IUpdateHallFormPrnSchemeDomain.IShowDomain
		{
			// One object serves both interfaces, so the show domain shares this instance's table.
			get { return this; }
		}

		#endregion

		#region IUpdateHallFormShowPrnSchemeDomain Members

		/// <summary>
		/// Загружает все печатные схемы, которые еще не помечены на удаление.
		/// </summary>
		void IUpdateHallFormShowPrnSchemeDomain.LoadNotDeletedData()
		{
			Log.Write("LoadNotDeletedData()", QuaneRen.Globals.Log.MessageType.Debug, this);
			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(DomainMessageID.LoadingPrnSchemesFeedBack));
				// Only rows whose delete flag is 0 are shown; rows marked for deletion stay
				// hidden.
				string filter = String.Format("{0} = 0", PrnSchemeDelflagColumnName);

				// удаляем все старые записи.
				this.prnSchemeTable.Clear();

				// GetDir hands back a new table, so Source now returns a different object. A
				// caller still holding the old reference sees only the emptied table.
				this.prnSchemeTable = dbManager.GetDir(PrnSchemeTableName, filter, "", "", false);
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
		/// Возвращает источник данных для отображения информации на форме.
		/// </summary>
		DataTable IUpdateHallFormShowPrnSchemeDomain.Source
		{
			get { return this.prnSchemeTable; }
		}

		/// <summary>
		/// Колонка, содержащая идентификатор печатной схемы.
		/// </summary>
		string IUpdateHallFormShowPrnSchemeDomain.PrnSchemeIdColumnName
		{
			get { return PrnSchemePrnSchemeIdColumnName; }
		}

		/// <summary>
		/// Колонка, содержащая название печатной схемы.
		/// </summary>
		string IUpdateHallFormShowPrnSchemeDomain.PrnSchemeNameColumnName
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
