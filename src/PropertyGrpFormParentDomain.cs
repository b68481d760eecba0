/*
 * Groups the domains behind the property group form. It keeps the property group child domain and
 * the parent domain of the property group update form, exposes them through the form interface,
 * and routes both base class clearing hooks to the child alone.
 */
using QuaneRen.MP2003.Globals;
using Log=QuaneRen.Globals.Log;

namespace QuaneRen.MP2003.SAManager.Domain
{
	/// <summary>
	/// Описывает boss домен для формы PropertyGrpForm.
	/// </summary>
	internal class PropertyGrpFormParentDomain:ParentBaseDamain, IPropertyGrpFormDomain
	{
		private PropertyGrpFormPropertyGrpChildDomain propertyGrpChildDomain;
		private UpdatePropertyGrpFormParentDomain updatePropertyGrpFormParentDomain;

		public PropertyGrpFormParentDomain(
			PropertyGrpFormPropertyGrpChildDomain propertyGrpChildDomain,
			UpdatePropertyGrpFormParentDomain updatePropertyGrpFormParentDomain)
		{
			this.propertyGrpChildDomain = propertyGrpChildDomain;
			this.updatePropertyGrpFormParentDomain = updatePropertyGrpFormParentDomain;
		}
		
		#region Implement property of IPropertyGrpFormDomain interface
		/// <summary>
		/// Returns the stored child through its property group interface, so every read gives the
		/// caller the same instance passed to the constructor.
		/// </summary>
		IPropertyGrpFormPropertyGrpDomain IPropertyGrpFormDomain.IPropertyGrpDomain
		{
			get
			{
				return propertyGrpChildDomain;
			}
		}

		IUpdatePropertyGrpFormDomain IPropertyGrpFormDomain.IUpdatePropertyGrpFormDomain
		{
			get
			{
				return updatePropertyGrpFormParentDomain;
			}
		}
		#endregion

		#region Implement methods of the BaseDomain
		protected override void ClearDomainSources()
		{
			propertyGrpChildDomain.ClearSource();
		}

		protected override void ClearDomainsUsedMainDataSetTables()
		{
			propertyGrpChildDomain.ClearUsedMainDataSetTables();
		}
		#endregion
	}
}
