/*
 * Holds the text-constant list domain and the domain of the add-and-edit form, and hands each out
 * through IStringsFormDomain. Both base-class clear requests go to the list domain only.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Реализует объект-домен, отвечающий за взаимодействие с db для формы, 
	/// которая выводит список текстовых констант.
	/// </summary>
	internal class StringsFormParentDomain:ParentBaseDamain, IStringsFormDomain
	{
		#region Fields
		
		private StringsFormStringsChildDomain	stringsChildDomain;
	
		private UpdateStringsFormParentDomain	updateStringsFormDomain;

		#endregion

		#region Constructors

		public StringsFormParentDomain
		(
			StringsFormStringsChildDomain	stringsChildDomain, 
			UpdateStringsFormParentDomain	updateStringsFormDomain
		) 
		{
			this.stringsChildDomain			= stringsChildDomain;

			this.updateStringsFormDomain	= updateStringsFormDomain;
		}
		
		#endregion

	#region IStringsFormDomain member methods

		IStringsFormStringsDomain		IStringsFormDomain.IStringsDomain
		{
			get 
			{
				return this.stringsChildDomain;
			}
		}

		IUpdateStringsFormDomain		IStringsFormDomain.IUpdateStringsFormDomain 
		{
			get 
			{
				return this.updateStringsFormDomain;
			}
		}
		
	#endregion

	#region Override methods

		/// <summary>
		/// The update form domain is not cleared from here.
		/// </summary>
		protected override void ClearDomainSources()
		{
			this.stringsChildDomain.ClearSource();
		}

		/// <summary>
		/// Empties the shared data set table that the list child merges into.
		/// </summary>
		protected override void ClearDomainsUsedMainDataSetTables()
		{	
			this.stringsChildDomain.ClearUsedMainDataSetTables();
		}

	#endregion
	}
}
