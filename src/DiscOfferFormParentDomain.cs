using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Предоставляет доступ к функциям обработки товарных потоков
	/// </summary>
	internal class DiscOfferFormParentDomain : ParentBaseDamain, IDiscOfferFormDomain
	{
		// Child domains
		private DiscOfferFormDiscOfferChildDomain discOfferChildDomain;
		private UpdateDiscOfferFormParentDomain updateDiscOfferFormParentDomain;

		/// <summary>
		/// Основной конструктор класса
		/// </summary>
		/// <param name="discOfferChildDomain">Доменный объект для работы с таблицей ТП в БД</param>
		/// <param name="updateDiscOfferFormParentDomain">Доменный объект для работы с объектом UpdateDiscOfferForm</param>
		public DiscOfferFormParentDomain(DiscOfferFormDiscOfferChildDomain discOfferChildDomain, UpdateDiscOfferFormParentDomain updateDiscOfferFormParentDomain)
		{
			// References are kept as passed, without null checks. A null argument fails only
			// later, when a getter's result or one of the clear overrides is used.
			this.discOfferChildDomain = discOfferChildDomain;
			this.updateDiscOfferFormParentDomain = updateDiscOfferFormParentDomain;
		}

		#region IDiscOfferFormDomain Members

		/// <summary>
		/// Доменный объекте, предоставляющий функции для работы с таблицей Discoffer
		/// </summary>
		IDiscOfferFormDiscOfferDomain IDiscOfferFormDomain.IDiscOfferDomain
		{
			// Explicit implementation: this is reachable only through an IDiscOfferFormDomain
			// reference, and it returns the stored child itself, not a copy.
			get { return discOfferChildDomain; }
		}

		/// <summary>
		/// Доменный объекте, предоставляющий функции для работы с формой выбора ТП
		/// </summary>
		IUpdateDiscOfferFormDomain IDiscOfferFormDomain.IUpdateDiscOfferFormDomain
		{
			get { return updateDiscOfferFormParentDomain; }
		}

		#endregion IDiscOfferFormDomain Members

		#region ParentBaseDamain

		/// <summary>
		/// Очистка источников данных в доменных объектах
		/// </summary>
		protected override void ClearDomainSources()
		{
			// Only the DiscOffer child's source is cleared here.
			discOfferChildDomain.ClearSource();
		}

		/// <summary>
		/// Очистка таблиц DataSet от записей и их фильтров
		/// </summary>
		protected override void ClearDomainsUsedMainDataSetTables()
		{
			discOfferChildDomain.ClearUsedMainDataSetTables();
		}

		#endregion ParentBaseDamain
	}
}
