/*
 * Wraps the unit update child domain for the unit update form and exposes it through IUnitDomain.
 * It forwards the base class's two clearing hooks to that child, so clearing resets the child's
 * found flag and empties the main data set's UNIT table.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UpdateUnitFormParentDomain : ParentBaseDamain
												, IUpdateUnitFormDomain
	{
		#region fields
		private UpdateUnitFormUnitChildDomain unitChildDomain;
		#endregion fields

		#region constructors
		public UpdateUnitFormParentDomain(UpdateUnitFormUnitChildDomain unitChildDomain)
		{
			this.unitChildDomain = unitChildDomain;
		}
		#endregion constructors

		#region IUpdateGoodFormDomain properties
		IUpdateUnitFormUnitDomain IUpdateUnitFormDomain.IUnitDomain
		{
			get
			{
				return this.unitChildDomain;
			}
		}
		#endregion IUpdateGoodFormDomain properties

		#region override methods
		protected override void ClearDomainSources()
		{
			this.unitChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			this.unitChildDomain.ClearUsedMainDataSetTables();
		}
		#endregion override methods

	} //QuaneRen.MP2003.SAManager.Domain.UpdateUnitFormParentDomain
} //end of namespace QuaneRen.MP2003.SAManager.Domain
