namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Представляет корневой класc доменной логики для формы ModGrpForm, использующий вложенные
	/// домены для ModGrpForm::ModGrpUserControl, ModGrpForm::GrpUserControl,ModGrpForm::ModGrpArtUserControl,ModGrpForm::ArtUserControl,
	/// </summary>
	internal class ModGrpFormParentDomain: ParentBaseDamain, IModGrpFormDomain
	{
		#region Поля
		
		/// <summary>
		/// Ссылка на реализацию доменной модели поведения компонента ModGrpForm::ModGrpUserControl
		/// </summary>
		private ModGrpFormModGrpChildDomain modGrpFormModGrpDomain;
		/// <summary>
		/// Ссылка на реализацию доменной модели поведения компонента ModGrpForm::GrpUserControl
		/// </summary>
		private ModGrpFormGrpChildDomain modGrpFormGrpDomain;
		/// <summary>
		/// Ссылка на реализацию доменной модели поведения компонента ModGrpForm::ArtUserControl
		/// </summary>
		private ModGrpFormArtChildDomain modGrpFormArtDomain;
		/// <summary>
		/// Ссылка на реализацию доменной модели поведения компонента ModGrpForm::ModGrpArtUserControl
		/// </summary>
		private ModGrpFormArtModGrpChildDomain modGrpFormArtModGrpDomain;
		/// <summary>
		/// Ссылка на реаизацию доменной модели поведения корневого компонента UpdateModGrpForm
		/// </summary>
		private UpdateModGrpFormParentDomain updateModGrpFormParentDomain;

		#endregion
		#region Конструкторы
		/// <summary>
		/// Создает новый экземпляр класса
		/// </summary>
		/// <param name="modGrpFormModGrpDomain">ссылка на реализацию доменной модели поведения компонента ModGrpForm::ModGrpUserControl</param>
		/// <param name="modGrpFormGrpDomain">ссылка на реализацию доменной модели поведения компонента ModGrpForm::GrpUserControl</param>
		/// <param name="modGrpFormArtDomain">ссылка на реализацию доменной модели поведения компонента ModGrpForm::ArtUserControl</param>
		/// <param name="modGrpFormArtModGrpDomain">ссылка на реализацию доменной модели поведения компонента ModGrpForm::ModGrpArtUserControl</param>
		/// <param name="updateModGrpFormParentDomain">ссылка на реаизацию доменной модели поведения корневого компонента UpdateModGrpForm</param>
		public ModGrpFormParentDomain(ModGrpFormModGrpChildDomain modGrpFormModGrpDomain, ModGrpFormGrpChildDomain modGrpFormGrpDomain, ModGrpFormArtChildDomain modGrpFormArtDomain, ModGrpFormArtModGrpChildDomain modGrpFormArtModGrpDomain, UpdateModGrpFormParentDomain updateModGrpFormParentDomain)
		{
			// References are stored as given without null checks. A null child fails only later,
			// when a clear override dereferences it.
			this.modGrpFormModGrpDomain = modGrpFormModGrpDomain;
			this.modGrpFormGrpDomain = modGrpFormGrpDomain;
			this.modGrpFormArtDomain = modGrpFormArtDomain;
			this.modGrpFormArtModGrpDomain = modGrpFormArtModGrpDomain;
			// This domain is exposed through IUpdateModGrpFormDomain, but neither clear override
			// touches it. Its tables are not reset by this parent.
			this.updateModGrpFormParentDomain = updateModGrpFormParentDomain;
		}
		#endregion
		#region IModGrpFormModGrpDomain Members
		/// <summary>
		/// Возвращает ссылку на домен для компонента ModGrpForm::ModGrpUserControl
		/// </summary>
		IModGrpFormModGrpDomain IModGrpFormDomain.IModGrpDomain
		{
			// Each property returns the stored instance itself, so the form and this parent act on
			// the same child objects.
			get { return this.modGrpFormModGrpDomain; }
		}
		#endregion
		#region IModGrpFormGrpDomain Members
		/// <summary>
		/// Возвращает ссылку на домен для компонента ModGrpForm::GrpUserControl
		/// </summary>
		IModGrpFormGrpDomain IModGrpFormDomain.IGrpDomain
		{
			get { return this.modGrpFormGrpDomain; }

		}
		#endregion
		#region IModGrpFormArtDomain Members
		/// <summary>
		/// Возвращает ссылку на домен для компонента ModGrpForm::ArtUserControl
		/// </summary>
		IModGrpFormArtDomain IModGrpFormDomain.IArtDomain
		{
			get { return this.modGrpFormArtDomain; }
		}
		#endregion
		#region IModGrpFormArtModGrpDomain Members
		/// <summary>
		/// Возвращает ссылку на домен для компонента ModGrpForm::ModGrpArtUserControl
		/// </summary>
		IModGrpFormArtModGrpDomain IModGrpFormDomain.IArtModGrpDomain
		{
			get { return this.modGrpFormArtModGrpDomain; }
		}
		#endregion
		#region IModGrpFormUpdateModGrpDomain Members
		/// <summary>
		/// Возвращает ссылку на домен для корневого компонента UpdateModGrpForm
		/// </summary>
		IUpdateModGrpFormDomain IModGrpFormDomain.IUpdateModGrpFormDomain
		{
			// Passes out another parent domain whole, so whatever that domain holds stays in its
			// own care and is not cleared here.
			get { return this.updateModGrpFormParentDomain; }
		}
		#endregion
		#region Поведение при обработке запросов от родительского класса (Parit)

		/// <summary>
		/// Очищает таблицы источники данных
		/// </summary>
		protected override void ClearDomainSources()
		{
			// Clears exactly the four child domains, one call each. A new child control needs a
			// line here and a matching line in ClearDomainsUsedMainDataSetTables, or its data
			// survives a clear.
			this.modGrpFormModGrpDomain.ClearSource();
			this.modGrpFormGrpDomain.ClearSource();
			this.modGrpFormArtDomain.ClearSource();
			this.modGrpFormArtModGrpDomain.ClearSource();
		}
		/// <summary>
		/// Очищает таблицы использующие данные, для которых могут произойти изменения
		/// </summary>
		protected override void ClearDomainsUsedMainDataSetTables()
		{
			// Uses the same four children in the same order as ClearDomainSources, so both clears
			// cover the same set of domains.
			this.modGrpFormModGrpDomain.ClearUsedMainDataSetTables();
			this.modGrpFormGrpDomain.ClearUsedMainDataSetTables();
			this.modGrpFormArtDomain.ClearUsedMainDataSetTables();
			this.modGrpFormArtModGrpDomain.ClearUsedMainDataSetTables();
		}

		#endregion
	}
}
