using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Корневой класc доменной логики для формы ChooseDiscountArtForm, использующий вложенный
	/// домен для ChooseDiscountArtForm::DiscOfferUserControl
	/// </summary>
	internal class ChooseDiscountArtParentDomain: ParentBaseDamain, IChooseDiscountArtFormDomain
	{
		/// <summary>
		/// Ссылка на реаизацию доменной модели поведения компонента
		/// ChooseDiscountArtForm::DiscOfferUserControl
		/// </summary>
		private ChooseDiscountArtChildDomain chooseDiscountArtChildDomain;

		/// <summary>
		/// Создает новый экземпляр класса
		/// </summary>
		/// <param name="chooseDiscountClientChildDomain">
		/// Ссылка на реаализацию доменной модели поведения компонента
		/// ChooseDiscountArtForm::DiscOfferUserControl
		/// </param>
		public ChooseDiscountArtParentDomain(ChooseDiscountArtChildDomain chooseDiscountClientChildDomain)
		{
			// Stored as given without a null check. A null child fails only later, when a clear
			// override dereferences it.
			this.chooseDiscountArtChildDomain = chooseDiscountClientChildDomain;
		}

		#region IChooseDiscountArtFormDomain Members
		/// <summary>
		/// Возвращает ссылку для доступа к домену поведения компонента
		/// ChooseDiscountArtForm::DiscOfferUserControl
		/// </summary>
		IChooseDiscountArtFormDiscountArtDomain IChooseDiscountArtFormDomain.IDiscountArtDomain
		{
			// Returns the same instance the clear overrides act on, so clearing here also empties
			// what the form reads through this property.
			get{ return this.chooseDiscountArtChildDomain; }
		}

		#endregion

		#region Поведение при обработке запросов от родительского класса (Parit)

		/// <summary>
		/// This form has a single child, so both clear overrides only delegate to it.
		/// </summary>
		protected override void ClearDomainSources()
		{
			this.chooseDiscountArtChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			this.chooseDiscountArtChildDomain.ClearUsedMainDataSetTables();
		}
		
		#endregion
	}
}
