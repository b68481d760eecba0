namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Класс верхнего домена логики работы формы PrnSchemeForm.
	/// </summary>
	internal class PrnSchemeFormParentDomain: ParentBaseDamain, IPrnSchemeFormDomain
	{
		PrnSchemeFormPrnSchemeChildDomain prnSchemeChildDomain;
		UpdatePrnSchemeFormParentDomain updatePrnSchemeFormDomain;

		/// <summary>
		/// Конструктор класса.
		/// </summary>
		/// <param name="prnSchemeChildDomain">Домен, управляющий
		/// данными поддерживаемого объекта PrnScheme.</param>
		/// <param name="updatePrnSchemeFormDomain">Домен, управляющий
		/// данными поддерживаемого объекта PrnSchemeParam.</param>
		public PrnSchemeFormParentDomain (PrnSchemeFormPrnSchemeChildDomain prnSchemeChildDomain,
			UpdatePrnSchemeFormParentDomain updatePrnSchemeFormDomain)
		{
			// Both domains are stored as given, with no null check.
			this.prnSchemeChildDomain = prnSchemeChildDomain;
			this.updatePrnSchemeFormDomain = updatePrnSchemeFormDomain;
		}

		#region IPrnSchemeFormDomain Members

		/// <summary>
		/// Возвращает часть домена, управляющую данными таблицы PRNSCHEME
		/// </summary>
		IPrnSchemeFormPrnSchemeDomain IPrnSchemeFormDomain.IPrnSchemeDomain
		{
			// Explicit implementation: this member is reachable only through IPrnSchemeFormDomain,
			// and callers share the instance held here.
			get { return prnSchemeChildDomain; }
		}

		IUpdatePrnSchemeFormDomain IPrnSchemeFormDomain.IUpdatePrnSchemeFormDomain
		{
			get { return updatePrnSchemeFormDomain; }
		}
		#endregion

		#region protected methods

		/// <summary>
		/// Очищает пиходные данные в используемых чайлдах.
		/// </summary>

		protected override void ClearDomainSources()
		{
			// Only the PrnScheme child is cleared. The domain behind IUpdatePrnSchemeFormDomain is
			// not touched by this call.
			prnSchemeChildDomain.ClearSource();
		}

		/// <summary>
		/// Очищает основной набор данных.
		/// </summary>
		protected override void ClearDomainsUsedMainDataSetTables()
		{
			prnSchemeChildDomain.ClearUsedMainDataSetTables();
		}
		#endregion
	}
}
