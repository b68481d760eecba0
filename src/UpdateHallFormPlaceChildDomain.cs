using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Data;
using QuaneRen.MP2003.SAManager.Domain;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Класс-домен для формы UpdateHallForm. Этот класс имлементирует интерфейсы для классов- дочерних Домена.
	/// Этот домен управляет информацией о местах зала.
	/// </summary>
	internal class UpdateHallFormPlaceChildDomain: ChildBaseDamain, IUpdateHallFormShowPlaceDomain, IUpdateHallFormUpdatePlaceDomain, IUpdateHallFormPlaceDomain
	{
		private DBManager dbManager;
		private BindingList<PlaceInfo> places;

		/// <summary>
		/// Конструктор класса.
		/// </summary>
		/// <param name="dbManager">Механизм доступа к БД.</param>
		/// <param name="mainDataSet">Основной набор данных.</param>
		public UpdateHallFormPlaceChildDomain(DBManager dbManager,
			MainDataSet mainDataSet): base(mainDataSet)
		{
			this.dbManager = dbManager;
			places = new BindingList<PlaceInfo>();
		}

		#region IUpdateHallFormPlaceDomain Members

		/// <summary>
		/// Возвращает часть домена, управляющую отображением мест в гриде на
		/// форме UpdateHallForm
		/// </summary>
		IUpdateHallFormShowPlaceDomain IUpdateHallFormPlaceDomain.IShowDomain
		{
			get { return this; }
		}

		/// <summary>
		/// Возвращает часть домена, управляющую модификацией мест и отправкой измененных
		/// мест в БД.
		/// </summary>
		IUpdateHallFormUpdatePlaceDomain IUpdateHallFormPlaceDomain.IUpdateDomain
		{
			get { return this; }
		}

		#endregion

		#region IUpdateHallFormShowPlaceDomain Members

		/// <summary>
		/// Загружает места из БД для указанного зала
		/// </summary>
		/// <param name="hallId">Зал, места которого необходимо загрузить.</param>
		/// <param name="userActionType">Действие пользователя.</param>
		void IUpdateHallFormShowPlaceDomain.LoadRecordsIntoDataSet(int hallId, UserActionType userActionType)
		{
			string information = String.Format("LoadRecordsIntoDataSet({0},{1})", hallId.ToString(), userActionType.ToString());
			Log.Write(information, QuaneRen.Globals.Log.MessageType.Debug, this);
			DataTable data = null;
			try
			{
				SendDBEventToInterface(EventEnum.UpdatingWasStarted);
				SendInfoEventToInterface(DomainResourceManager.GetString(DomainMessageID.LoadingPlacesFeedBack));
				string filter;
				if (userActionType == UserActionType.Restore)
				{
					//Загружаем все записи зала, включая помеченные на удаление
					filter = String.Format("{0} = {1}",
						HallHallIdColumnName, // имя столбца идентификатора зала.
						hallId.ToString()); // идентификатор зала
				}
				else
				{
					//Загружаем только те записи, удалять которые не было желания пользователя
					filter = String.Format("{0} = {1} AND {2} = 0",
						HallHallIdColumnName, // имя столбца идентификатора зала.
						hallId.ToString(), // идентификатор зала
						HallDelflagColumnName); // признак удаления.
				}

				data = dbManager.GetDir(PlaceTableName, filter, "", "", false);
				mainDataSet.Merge(data);

				// This clears the flag on every row in mainDataSet.PLACE, including rows of other
				// halls merged earlier, not only the rows just loaded.
				if(userActionType == UserActionType.Restore)
				{
					foreach(MainDataSet.PLACERow placeRow in mainDataSet.PLACE)
					{
						placeRow.DELFLAG = 0;
					}
				}

				// A new list is created, so anything still bound to the previous Source keeps the
				// old list and does not see this load.
				this.places = new BindingList<PlaceInfo>();
				// The list is built from the whole PLACE table, not only from this query's result.
				// Rows left over from an earlier load therefore appear as well.
				foreach (MainDataSet.PLACERow placeDataRow in mainDataSet.PLACE)
				{
					PlaceInfo place = new PlaceInfo();
					place.PlaceId = placeDataRow.PLACEID;
					place.HallId = placeDataRow.HALLID;
					place.PlaceName = placeDataRow.PLACENAME;
					place.PlaceX = placeDataRow.PLACEX;
					place.PlaceY = placeDataRow.PLACEY;
					place.PlaceSizeX = placeDataRow.PLACESIZEX;
					place.PlaceSizeY = placeDataRow.PLACESIZEY;
					place.PlaceFontSize = placeDataRow.PLACEFONTSIZE;
					place.PlaceViewType = placeDataRow.PLACEVIEWTYPE;
					place.PlacePicture = placeDataRow.IsPLACEPICTURENull()?null:placeDataRow.PLACEPICTURE;
					// The (int?) cast gives the ternary a common type with null.
					place.PlaceColor = placeDataRow.IsPLACECOLORNull()?null:(int?)placeDataRow.PLACECOLOR;
					place.PlaceFontColor = placeDataRow.IsPLACEFONTCOLORNull()?null:(int?)placeDataRow.PLACEFONTCOLOR;
					place.PlaceFontBackColor = placeDataRow.IsPLACEFONTBACKCOLORNull()?null:(int?)placeDataRow.PLACEFONTBACKCOLOR;
					place.PrnSchemeId = placeDataRow.IsPRNSCHEMEIDNull()?null:(int?)placeDataRow.PRNSCHEMEID;
					place.PlaceTariff = placeDataRow.IsPLACETARIFFNull()?null:(int?)placeDataRow.PLACETARIFF;
					place.Delflag = placeDataRow.DELFLAG==1;
					this.places.Add(place);
				}
			}
			catch (Exception e)
			{
				Log.Write(e, this);
				throw;
			}
			finally
			{
				SendDBEventToInterface(EventEnum.UpdatingWasFinished);
				data = null;
			}
		}

		/// <summary>
		/// Возвращает список мест для указанного зала. Из этого списка затем берется справочная информация.
		/// </summary>
		BindingList<PlaceInfo> IUpdateHallFormShowPlaceDomain.Source
		{
			get { return this.places; }
		}
		#endregion

		#region IUpdateHallFormUpdatePlaceDomain Members

		/// <summary>
		/// Добавляет новый список мест и помечает их на добавление в БД.
		/// </summary>
		/// <param name="placesInfo">Список добавляемых мест.</param>
		void IUpdateHallFormUpdatePlaceDomain.Add(List<PlaceInfo> placesInfo)
		{
			Log.Write("Add(PlaceInfo)", QuaneRen.Globals.Log.MessageType.Debug, this);
			try
			{
				foreach (PlaceInfo placeInfo in placesInfo)
				{
					MainDataSet.PLACERow placeRow = mainDataSet.PLACE.NewPLACERow();
					// PLACEID and HALLID come from the caller and form the table key (see
					// FindByPLACEIDHALLID). A pair already in PLACE makes AddPLACERow throw.
					// Places added before the failing one stay in both the table and the list.
					placeRow.PLACEID = placeInfo.PlaceId;
					placeRow.HALLID = placeInfo.HallId;
					placeRow.PLACENAME = placeInfo.PlaceName;
					placeRow.PLACEX = placeInfo.PlaceX;
					placeRow.PLACEY = placeInfo.PlaceY;
					placeRow.PLACEFONTSIZE = placeInfo.PlaceFontSize;
					placeRow.PLACESIZEX = placeInfo.PlaceSizeX;
					placeRow.PLACESIZEY = placeInfo.PlaceSizeY;
					placeRow.PLACEVIEWTYPE = placeInfo.PlaceViewType;
					if (placeInfo.PlacePicture == null)
					{
						placeRow.SetPLACEPICTURENull();
					}
					else
					{
						placeRow.PLACEPICTURE = placeInfo.PlacePicture;	
					}
					if (!placeInfo.PlaceColor.HasValue)
					{
						placeRow.SetPLACECOLORNull();
					}
					else
					{
						placeRow.PLACECOLOR = placeInfo.PlaceColor.Value;
					}
					if (!placeInfo.PlaceFontColor.HasValue)
					{
						placeRow.SetPLACEFONTCOLORNull();
					}
					else
					{
						placeRow.PLACEFONTCOLOR = placeInfo.PlaceFontColor.Value;
					}
					if (!placeInfo.PlaceFontBackColor.HasValue)
					{
						placeRow.SetPLACEFONTBACKCOLORNull();
					}
					else
					{
						placeRow.PLACEFONTBACKCOLOR = placeInfo.PlaceFontBackColor.Value;
					}
					if (!placeInfo.PrnSchemeId.HasValue)
					{
						placeRow.SetPRNSCHEMEIDNull();
					}
					else
					{
						placeRow.PRNSCHEMEID = placeInfo.PrnSchemeId.Value;
					}
					if (!placeInfo.PlaceTariff.HasValue)
					{
						placeRow.SetPLACETARIFFNull();
					}
					else
					{
						placeRow.PLACETARIFF = placeInfo.PlaceTariff.Value;
					}
					placeRow.DELFLAG = (short)(placeInfo.Delflag ? 1 : 0);
					placeRow.UPDATENUM = 0;
					mainDataSet.PLACE.AddPLACERow(placeRow);
					// The caller's own PlaceInfo instance goes into the list, so later edits to it
					// show up in Source.
					places.Add(placeInfo);
				}
			}
			catch (Exception exception)
			{
				Log.Write(exception, this);
				throw;
			}
		}

		/// <summary>
		/// Изменяет место и отслеживает это в наборе данных основного домена.
		/// </summary>
		/// <param name="placeInfo">Изменяемое место.</param>
		void IUpdateHallFormUpdatePlaceDomain.Modify(PlaceInfo placeInfo)
		{
			Log.Write("Modify(PlaceInfo)", QuaneRen.Globals.Log.MessageType.Debug, this);
			try
			{
				// The key fields PlaceId and HallId are only used for lookup and are never
				// rewritten. DELFLAG is left unchanged.
				MainDataSet.PLACERow currentPlaceDataRow =
					mainDataSet.PLACE.FindByPLACEIDHALLID(placeInfo.PlaceId, placeInfo.HallId);
				// If the place is not in mainDataSet.PLACE, both the table and the list stay
				// unchanged.
				if (currentPlaceDataRow != null)
				{
					currentPlaceDataRow.PLACENAME = placeInfo.PlaceName;
					currentPlaceDataRow.PLACEX = placeInfo.PlaceX;
					currentPlaceDataRow.PLACEY = placeInfo.PlaceY;
					currentPlaceDataRow.PLACESIZEX = placeInfo.PlaceSizeX;
					currentPlaceDataRow.PLACESIZEY = placeInfo.PlaceSizeY;
					currentPlaceDataRow.PLACEFONTSIZE = placeInfo.PlaceFontSize;
					currentPlaceDataRow.PLACEVIEWTYPE = placeInfo.PlaceViewType;
					if (placeInfo.PlacePicture == null)
					{
						currentPlaceDataRow.SetPLACEPICTURENull();
					}
					else
					{
						currentPlaceDataRow.PLACEPICTURE = placeInfo.PlacePicture;
					}
					if (!placeInfo.PlaceColor.HasValue)
					{
						currentPlaceDataRow.SetPLACECOLORNull();
					}
					else
					{
						currentPlaceDataRow.PLACECOLOR = placeInfo.PlaceColor.Value;
					}
					if (!placeInfo.PlaceFontColor.HasValue)
					{
						currentPlaceDataRow.SetPLACEFONTCOLORNull();
					}
					else
					{
						currentPlaceDataRow.PLACEFONTCOLOR = placeInfo.PlaceFontColor.Value;
					}
					if (!placeInfo.PlaceFontBackColor.HasValue)
					{
						currentPlaceDataRow.SetPLACEFONTBACKCOLORNull();
					}
					else
					{
						currentPlaceDataRow.PLACEFONTBACKCOLOR = placeInfo.PlaceFontBackColor.Value;
					}
					if (!placeInfo.PrnSchemeId.HasValue)
					{
						currentPlaceDataRow.SetPRNSCHEMEIDNull();
					}
					else
					{
						currentPlaceDataRow.PRNSCHEMEID = placeInfo.PrnSchemeId.Value;
					}
					if (!placeInfo.PlaceTariff.HasValue)
					{
						currentPlaceDataRow.SetPLACETARIFFNull();
					}
					else
					{
						currentPlaceDataRow.PLACETARIFF = placeInfo.PlaceTariff.Value;
					}
					// заменяем информацию о месте в коллекции.
					int index = places.IndexOf(placeInfo);
					if (index != -1)
					{
						places[index] = placeInfo;
					}
				}
			}
			catch (Exception exception)
			{
				Log.Write(exception, this);
				throw;
			}
		}

		/// <summary>
		/// Удаляет переданное в качестве параметра место.
		/// </summary>
		/// <param name="placeInfo">Удаляемое место.</param>
		void IUpdateHallFormUpdatePlaceDomain.Delete(PlaceInfo placeInfo)
		{
			Log.Write("Delete(PlaceInfo)", QuaneRen.Globals.Log.MessageType.Debug, this);
			try
			{
				// The list entry is removed first, even when no matching data row is found.
				places.Remove(placeInfo);
				MainDataSet.PLACERow currentPlaceRow =
					mainDataSet.PLACE.FindByPLACEIDHALLID(placeInfo.PlaceId, placeInfo.HallId);
				if (currentPlaceRow != null)
				{
					// A row added in this session and not yet saved is simply deleted, which drops
					// it from the table. A row that came from the database gets DELFLAG 1 instead,
					// so it is kept and a Restore load can bring it back.
					if (currentPlaceRow.RowState == DataRowState.Added)
					{
						currentPlaceRow.Delete();
					}
					else
					{
						currentPlaceRow.DELFLAG = 1;
					}
				}
			}
			catch (Exception exception)
			{
				Log.Write(exception, this);
				throw;
			}
		}

		#endregion

		#region public methods

		/// <summary>
		/// Очищает источник.
		/// </summary>
		public override void ClearSource()
		{
			// This replaces the list instead of clearing it, so existing bindings keep the old
			// items.
			places = new BindingList<PlaceInfo>();
		}

		/// <summary>
		/// Очищает используемые в домене таблицы.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
			mainDataSet.PLACE.Clear();
		}

		#endregion
		#region private helper class

		/// <summary>
		/// Вспомогательный класс.
		/// </summary>
		private class FinderHelper
		{
			PlaceInfo requiredPlaceInfo = null;

			/// <summary>
			/// Конструктор класса.
			/// </summary>
			/// <param name="requiredPlaceInfo">Искомое место.</param>
			public FinderHelper(PlaceInfo requiredPlaceInfo)
			{
				this.requiredPlaceInfo = requiredPlaceInfo;
			}

			/// <summary>
			/// Метод, по которому определяется, является ли место, которое
			/// передано в параметре, искомым.
			/// </summary>
			/// <param name="placeInfo">Место.</param>
			/// <returns>True, - если является.</returns>
			public bool Predicate(PlaceInfo placeInfo)
			{
				// This matches on the same PlaceId and HallId pair that keys the PLACE table.
				if (requiredPlaceInfo.PlaceId == placeInfo.PlaceId &&
					requiredPlaceInfo.HallId == placeInfo.HallId)
				{
					return true;
				}
				else
				{
					return false;
				}
			}

		}
		#endregion
	}
}
