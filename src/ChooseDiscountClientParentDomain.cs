using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
    /// <summary>
	/// Корневой класc доменной логики для формы ChooseDiscountClientForm, использующий вложенный
	/// домен для ChooseDiscountClientForm::DiscountClientUserControl
    /// </summary>
	internal class ChooseDiscountClientParentDomain: ParentBaseDamain, IChooseDiscountClientFormDomain
	{
		/// <summary>
		/// Ссылка на реаизацию доменной модели поведения компонента
		/// ChooseDiscountClientForm::DiscountClientUserControl
		/// </summary>
		private ChooseDiscountClientChildDomain chooseDiscountClientChildDomain;

		/// <summary>
		/// Создает новый экземпляр класса
		/// </summary>
		/// <param name="chooseDiscountClientChildDomain">
		/// Ссылка на реаализацию доменной модели поведения компонента
		/// ChooseDiscountClientForm::DiscountClientUserControl
		/// </param>
		public ChooseDiscountClientParentDomain(ChooseDiscountClientChildDomain chooseDiscountClientChildDomain)
		{
			// Stored as given without a null check. A null child fails only later, when
			// ClearDomainSources or ClearDomainsUsedMainDataSetTables dereferences it.
			this.chooseDiscountClientChildDomain = chooseDiscountClientChildDomain;
		}
		#region IChooseDiscountClientFormDomain Members
		/// <summary>
		/// Возвращает ссылку для доступа к домену поведения компонента
		/// ChooseDiscountClientForm::DiscountClientUserControl
		/// </summary>
		IChooseDiscountClientFormDiscountClientDomain IChooseDiscountClientFormDomain.IDiscountClientDomain
		{
			// Returns the same instance the clear overrides act on, so the form and this parent
			// share one child object.
			get{ return this.chooseDiscountClientChildDomain; }
		}
		#endregion
		#region Поведение при обработке запросов от родительского класса (Parit)
		/// <summary>
		/// Очищает таблицы источники данных
		/// </summary>
		protected override void ClearDomainSources()
		{
			// Delegates entirely to the single child. Any extra table this parent gains must be
			// cleared here too.
			this.chooseDiscountClientChildDomain.ClearSource();
		}
		/// <summary>
		/// Очищает таблицы использующие данные, для которых могут произойти изменения
		/// </summary>
		protected override void ClearDomainsUsedMainDataSetTables()
		{
			this.chooseDiscountClientChildDomain.ClearUsedMainDataSetTables();
		}
		#endregion Поведение при обработке запросов от родительского класса (Parit)
	}
}
