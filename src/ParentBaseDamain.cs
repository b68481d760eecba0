/*
 * Base for a form's parent domain: Save raises DataNeedToBeSavedToDb so that subscribers write to
 * the database, and Clear resets the child domains through two abstract steps that each subclass
 * fills in.
 */
using QuaneRen.Globals;


namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Базовый класс для родительских (boss) моделей форм SAManager'а
	/// </summary>
	internal abstract class ParentBaseDamain
	{
		#region Делегаты, события
		public event System.Windows.Forms.MethodInvoker DataNeedToBeSavedToDb;
		public event InfoEventHandler NeedToUpdateDBOperationInformation;
		#endregion


		#region Сохранение данных
		public void Save()
		{
			Log.Write("Save()", Log.MessageType.Debug, this);
			// With no subscriber the event is null, so Save then only logs.
			if (DataNeedToBeSavedToDb!=null)
				DataNeedToBeSavedToDb();
		}
		#endregion

		#region Очистка источников и таблиц MainDataSet дочерних доменов
		public void Clear()
		{
			Log.Write("Clear()", Log.MessageType.Debug, this);
			// Sources are cleared before the MainDataSet tables they were filled from.
			ClearDomainSources();
			ClearDomainsUsedMainDataSetTables();
		}

		protected abstract void ClearDomainSources();

		protected abstract void ClearDomainsUsedMainDataSetTables();
		#endregion
	}
}
