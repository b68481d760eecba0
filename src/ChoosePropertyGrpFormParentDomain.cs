/*
 * Exposes one property-group child domain through IChoosePropertyGrpFormDomain and passes the base
 * class's two clearing hooks on to it. The child is received by reference and never created here.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Summary description for ChoosePropertyGrpFormParentDomain.
	/// </summary>
	internal class ChoosePropertyGrpFormParentDomain : ParentBaseDamain, IChoosePropertyGrpFormDomain
	{
		private ChoosePropertyGrpFormPropertyGrpChildDomain choosePropertyGrpChildDomain = null;

		public ChoosePropertyGrpFormParentDomain(ChoosePropertyGrpFormPropertyGrpChildDomain choosePropertyGrpChildDomain)
		{
			this.choosePropertyGrpChildDomain = choosePropertyGrpChildDomain;
		}

		#region Members Of IChoosePropertyGrpFormDomain
		IChoosePropertyGrpFormPropertyGrpDomain IChoosePropertyGrpFormDomain.IPropertyGrpDomain
		{
			get
			{
				return this.choosePropertyGrpChildDomain;
			}
		}
		#endregion

		#region Members of ParentDomain
		/// <summary>Переопределение метода родителтского класса ParentDomain</summary>
		protected override void ClearDomainSources() 
		{
			// Empties the child's current table in place, so a Source reference already held
			// elsewhere now shows zero rows.
			this.choosePropertyGrpChildDomain.ClearSource();
		}
		/// <summary>Переопределение метода родителтского класса ParentDomain</summary>
		protected override void ClearDomainsUsedMainDataSetTables() 
		{
			// In the child this is a no-op, because it adds nothing to MainDataSet.
			this.choosePropertyGrpChildDomain.ClearUsedMainDataSetTables();
		}
		#endregion
	}
}
