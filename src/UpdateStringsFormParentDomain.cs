/*
 * Wraps the text-constant child domain used by the add-and-edit form and exposes it through
 * IUpdateStringsFormDomain. It passes both base-class clear requests on to that child: one for its
 * source and one for the shared data set tables it uses.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Реализует объект-домен, отвечающий за взаимодействие с db для формы, 
	/// которая добавляет и изменяет текстовую константу.
	/// </summary>
	internal class UpdateStringsFormParentDomain:ParentBaseDamain, IUpdateStringsFormDomain
	{
		#region Fields
		
		private UpdateStringsFormStringsChildDomain	stringsChildDomain;

		#endregion

		#region Constructors

		public UpdateStringsFormParentDomain
			(UpdateStringsFormStringsChildDomain stringsChildDomain) 
		{
			this.stringsChildDomain = stringsChildDomain;
		}

		#endregion

		#region IUpdateStringsFormDomain Members

		IUpdateStringsFormStringsDomain IUpdateStringsFormDomain.IStringsDomain 
		{
			get 
			{
				return this.stringsChildDomain;
			}
		}

		#endregion

	#region Override methods
		
		protected override void ClearDomainSources()
		{
			this.stringsChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			this.stringsChildDomain.ClearUsedMainDataSetTables();
		}

		#endregion
	}
}
