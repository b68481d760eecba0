using QuaneRen.Globals;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Корневой класc доменной логики для формы ChooseClntGrpForm, использующий вложенный
	/// домен для ChooseClntGrpForm::ClntGrpUserControl
	/// </summary>
	internal class ChooseClntGrpParentDomain: ParentBaseDamain, IChooseClntGrpFormDomain
	{
		/// <summary>
		/// Ссылка на реаизацию доменной модели поведения компонента
		/// ChooseClntGrpForm::ClntGrpUserControl
		/// </summary>
		private ChooseClntGrpChildDomain chooseClntGrpChildDomain;

		/// <summary>
		/// Создает новый экземпляр класса
		/// </summary>
		/// <param name="chooseClntGrpChildDomain">
		/// Ссылка на реаализацию доменной модели поведения компонента
		/// ChooseClntGrpForm::ClntGrpUserControl
		/// </param>
		public ChooseClntGrpParentDomain(ChooseClntGrpChildDomain chooseClntGrpChildDomain)
		{
			// Stored as given without a null check. A null child fails only later, when a clear
			// override dereferences it.
			this.chooseClntGrpChildDomain = chooseClntGrpChildDomain;
		}

		#region IChooseClntGrpFormDomain Members
		/// <summary>
		/// Возвращает ссылку для доступа к домену поведения компонента
		/// ChooseClntGrpForm::ClntGrpUserControl
		/// </summary>
		IChooseClntGrpFormClntGrpDomain IChooseClntGrpFormDomain.IClntGrpDomain
		{
			// Returns the same instance the clear overrides act on, so the form and this parent
			// share one child object.
			get{ return this.chooseClntGrpChildDomain; }
		}

		#endregion

		#region Поведение при обработке запросов от родительского класса (Parit)

		/// <summary>
		/// This form has a single child, so the clear overrides only delegate to it.
		/// </summary>
		protected override void ClearDomainSources()
		{
			this.chooseClntGrpChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			this.chooseClntGrpChildDomain.ClearUsedMainDataSetTables();
		}

		#endregion
	}
}
