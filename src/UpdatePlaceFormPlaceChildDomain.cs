namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Домен, обслуживающий ситуацию, когда пользователь редактирует мест на форме UpdateHallForm
	/// </summary>
	internal class UpdatePlaceFormPlaceChildDomain: ChildBaseDamain, IUpdatePlaceFormPlaceDomain
	{
		/// <summary>
		/// Конструктор класса.
		/// </summary>
		/// <param name="mainDataSet">Основной набор данных.</param>
		public UpdatePlaceFormPlaceChildDomain(MainDataSet mainDataSet): base(mainDataSet)
		{
		}

		#region IUpdatePlaceFormPlaceDomain Members
		/// <summary>
		/// Возвращает признак того, существует ли место в бд.
		/// </summary>
		/// <param name="hallId">Идентификатор зала.</param>
		/// <param name="placeId">Идентификатор места.</param>
		/// <returns>TRUE, если место с такой парой идентификаторов уже существует.</returns>
		bool IUpdatePlaceFormPlaceDomain.IsTherePlace(int hallId, int placeId)
		{
			// The typed lookup takes the key as place id first, then hall id, and returns null
			// when no row matches. Only rows loaded into the local data set are seen.
			MainDataSet.PLACERow row = mainDataSet.PLACE.FindByPLACEIDHALLID(placeId, hallId);
			return row != null;
		}

		/// <summary>
		/// Возвращает максимальный идентификатор места в выбранном зале.
		/// </summary>
		/// <param name="hallId">Идентификатор зала, для которого необходимо получить максимальный идентификатор места</param>
		/// <returns>Максимальный идентификатор места в зале.</returns>
		int IUpdatePlaceFormPlaceDomain.GetMaxPlaceId(int hallId)
		{
			// Because the result starts at 0, a hall with no places, or only ids of 0 or below,
			// yields 0. Example: places 1, 4 and 2 in the hall give 4.
			int result = 0;
			// Every PLACE row is scanned, whatever its hall, so the cost grows with the whole
			// table.
			foreach (MainDataSet.PLACERow placeRow in mainDataSet.PLACE)
			{
				if (placeRow.HALLID == hallId && 
					placeRow.PLACEID > result)
				{
					result = placeRow.PLACEID;
				}
			}
			return result;
		}

		#endregion

		/// <summary>
		/// Очищает источник данных.
		/// </summary>
		public override void ClearSource()
		{}


		/// <summary>
		/// Очищает используемые в домене наборы данных.
		/// </summary>
		public override void ClearUsedMainDataSetTables()
		{
		}
	}
}
