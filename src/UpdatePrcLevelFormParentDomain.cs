namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Реализует объект домен, отвечающий за взаимодействие с db для формы, 
	/// которая добавляет и изменяет наценку.
	/// </summary>
	internal class UpdatePrcLevelFormParentDomain:ParentBaseDamain,
		IUpdatePrcLevelFormDomain
	{
		#region Fields

		/// <summary>
		/// Child domain, отвечающий за получение данных по выбранной наценке,
		/// ее добавление и изменение.
		/// </summary>
		private UpdatePrcLevelFormPrcLevelChildDomain prcLevelChildDomain;

		#endregion

		#region Constructors

		/// <summary>
		/// The child is stored unchecked, so a null argument fails only later, when a clear
		/// override runs.
		/// </summary>
		public UpdatePrcLevelFormParentDomain
			(
				UpdatePrcLevelFormPrcLevelChildDomain prcLevelChildDomain
			)
		{
			this.prcLevelChildDomain = prcLevelChildDomain;
		}

		#endregion
	
		#region IUpdatePrcLevelFormDomain Members

		/// <summary>
		/// Explicit implementation: this property is reachable only through an
		/// IUpdatePrcLevelFormDomain reference.
		/// </summary>
		IUpdatePrcLevelFormPrcLevelDomain IUpdatePrcLevelFormDomain.IPrcLevelDomain 
		{
			get 
			{
				return this.prcLevelChildDomain;
			}
		}

		#endregion

		#region Override methods

		/// <summary>
		/// Both clear overrides act only on the single child domain.
		/// </summary>
		protected override void ClearDomainSources()
		{
			this.prcLevelChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			this.prcLevelChildDomain.ClearUsedMainDataSetTables();
		}

		#endregion
	}
}
