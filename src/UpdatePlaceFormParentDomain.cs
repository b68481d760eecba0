namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Верхнеуровневый домен, управляющий логикой для формы UpdatePlaceForm.
	/// </summary>
	internal class UpdatePlaceFormParentDomain: ParentBaseDamain, IUpdatePlaceFormDomain
	{
		readonly UpdatePlaceFormPlaceChildDomain placeFormPlaceChildDomain;
		readonly UpdatePlaceFormPrnSchemeChildDomain updatePlaceFormPrnSchemeChildDomain;
		/// <summary>
		/// Unlike the two child domains, this field is not readonly and is not part of the clearing
		/// below.
		/// </summary>
		private ArtSearchingFormDomain artSearchingFormDomain;

		/// <summary>
		/// Конструктор класса.
		/// </summary>
		/// <param name="placeFormPlaceChildDomain">Домен, отвечающий за обслуживание информации о конкретном месте.</param>
		/// <param name="updatePlaceFormPrnSchemeChildDomain">Домен, отвечающий за обновление информации о печатной схемме.</param>
		/// <param name="artSearchingFormDomain">Домен, управляющий формой поиска искусства.</param>
		public UpdatePlaceFormParentDomain (UpdatePlaceFormPlaceChildDomain placeFormPlaceChildDomain,
			UpdatePlaceFormPrnSchemeChildDomain updatePlaceFormPrnSchemeChildDomain,
			ArtSearchingFormDomain artSearchingFormDomain)
		{
			this.placeFormPlaceChildDomain = placeFormPlaceChildDomain;
			this.updatePlaceFormPrnSchemeChildDomain = updatePlaceFormPrnSchemeChildDomain;
			this.artSearchingFormDomain = artSearchingFormDomain;
		}

		#region IUpdatePlaceFormDomain Members

		/// <summary>
		/// Возвращает ссылку на домен, управляющий логикой работы с текущим местом.
		/// </summary>
		IUpdatePlaceFormPlaceDomain IUpdatePlaceFormDomain.IPlaceDomain
		{
			// Explicit implementations: callers reach these domains only through
			// IUpdatePlaceFormDomain and share the instances held here, so clearing them here
			// affects every caller.
			get { return this.placeFormPlaceChildDomain; }
		}

		/// <summary>
		/// Возвращает ссылку на домен, управляющий логикой работы с печатными 
		/// схемами.
		/// </summary>
		IUpdatePlaceFormPrnSchemeDomain IUpdatePlaceFormDomain.IPrnSchemeDomain
		{
			get { return this.updatePlaceFormPrnSchemeChildDomain; }
		}

		/// <summary>
		/// Возвращает ссылку на домен, управляющий формой поиска произведений искусства.
		/// </summary>
		IArtSearchingFormDomain IUpdatePlaceFormDomain.IArtSearchingDomain
		{
			get { return this.artSearchingFormDomain; }
		}

		#endregion

		#region protected methods

		/// <summary>
		/// Очищает источники предметных чайлд-доменов.
		/// </summary>
		protected override void ClearDomainSources()
		{
			// Both child domains are cleared. The art searching domain keeps its state.
			this.placeFormPlaceChildDomain.ClearSource();
			this.updatePlaceFormPrnSchemeChildDomain.ClearSource();
		}

		/// <summary>
		/// Очищает используемые в чайлдах таблицы из основного набора данных.
		/// </summary>
		protected override void ClearDomainsUsedMainDataSetTables()
		{
			// This is the same pair as in ClearDomainSources, so each child's source and its main
			// data set tables are reset together.
			this.placeFormPlaceChildDomain.ClearUsedMainDataSetTables();
			this.updatePlaceFormPrnSchemeChildDomain.ClearUsedMainDataSetTables();
		}

		#endregion
	}
}
