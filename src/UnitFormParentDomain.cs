/*
 * Parent domain of the unit form. It holds one unit child domain and one update-form domain, both
 * passed to the constructor, and exposes them through IUnitFormDomain. Clear from the base class
 * reaches only the unit child: first its source, then its MainDataSet tables. The update-form
 * domain is left untouched.
 */
namespace QuaneRen.MP2003.SAManager.Domain
{
	internal class UnitFormParentDomain : ParentBaseDamain
										, IUnitFormDomain
	{
		#region fields
		private UnitFormUnitChildDomain unitChildDomain;
		private UpdateUnitFormParentDomain updateUnitFormDomain;
		#endregion fields

		#region constructors
		public UnitFormParentDomain(UnitFormUnitChildDomain unitChildDomain, UpdateUnitFormParentDomain updateUnitFormDomain)
		{
			this.unitChildDomain = unitChildDomain;
			this.updateUnitFormDomain = updateUnitFormDomain;
		}
		#endregion constructors

		#region IUnitFormDomain properties
		IUnitFormUnitDomain IUnitFormDomain.IUnitDomain
		{
			get
			{
				return this.unitChildDomain;
			}
		}

		IUpdateUnitFormDomain IUnitFormDomain.IUpdateUnitFormDomain
		{
			get
			{
				return this.updateUnitFormDomain;
			}
		}
		#endregion IUnitFormDomain properties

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

	} //QuaneRen.MP2003.SAManager.Domain.UnitFormParentDomain
} //end of namespace QuaneRen.MP2003.SAManager.Domain
