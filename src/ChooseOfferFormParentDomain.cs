namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for ChooseOfferFormParentDomain.
	/// </summary>
	internal class ChooseOfferFormParentDomain : ParentBaseDamain, IChooseOfferFormDomain
	{
		/// <summary>
		/// This one child backs both the interface property and the two clear overrides, so it has
		/// to be set for either to work.
		/// </summary>
		private ChooseOfferFormOfferChildDomain offerFormChildDomain = null;

		public ChooseOfferFormParentDomain(ChooseOfferFormOfferChildDomain offerFormChildDomain)
		{
			this.offerFormChildDomain = offerFormChildDomain;
		}

		#region Members of IOfferFormDomain
		/// <summary>Реализация свойства IOffer интерфейса IOfferFormDomain</summary>
		IChooseOfferFormOfferDomain IChooseOfferFormDomain.IOffer
		{
			get
			{
				return this.offerFormChildDomain;
			}
		}
		#endregion

		#region Members of ParentDomain
		/// <summary>Переопределение метода родителтского класса ParentDomain</summary>
		protected override void ClearDomainSources() 
		{
			// A null child passed to the constructor is only detected here, as a
			// NullReferenceException, because it is stored without a check.
			this.offerFormChildDomain.ClearSource();
		}
		/// <summary>Переопределение метода родителтского класса ParentDomain</summary>
		protected override void ClearDomainsUsedMainDataSetTables() 
		{
			this.offerFormChildDomain.ClearUsedMainDataSetTables();
		}
		#endregion
	}
}
